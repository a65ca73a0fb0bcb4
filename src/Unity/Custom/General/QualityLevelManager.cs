/*
 * Picks a global quality level from the GPU's pixel fill rate, and each instance hides its object
 * while its MaxLevel is above that level.
 */
using UnityEngine;

namespace Unity.Custom.General
{
	public class QualityLevelManager:MonoBehaviour
	{
		public static QualityManagerLevels CurrentLevel=QualityManagerLevels.Hi;
		public QualityManagerLevels MaxLevel=QualityManagerLevels.Hi;
		public static void AutoSetQuality()
		{
			int pixelFillRate=SystemInfo.graphicsPixelFillrate;
			if(pixelFillRate<2000)
			{
				CurrentLevel=QualityManagerLevels.Low;
			}
			else
			if(pixelFillRate<8000)
			{
				CurrentLevel=QualityManagerLevels.Mid;
			}
			else
			{
				CurrentLevel=QualityManagerLevels.Hi;
			}
		}

		void Update()
		{
			if(MaxLevel>CurrentLevel)
			{
				// Update does not run on an inactive object, so it will not reactivate itself.
				this.gameObject.SetActive(false);
			}
			else
			{
				this.gameObject.SetActive(true);
			}
		}

	}
}
