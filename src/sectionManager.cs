using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The manager of one race level: counts the time left and the race time, adds checkpoint time,
/// shows each section's direction sign, and ends the race at the finish line or when time runs out.
/// </summary>
public class sectionManager : MonoBehaviour
{
	public static sectionManager theManager;
	public static LevelType CurrentLevel;

	public LevelType Level;
	public float TimeRemaining = 60;
	public float CheckPointTime = 30;
	public Image SignImage;

	private float _raceTime;

	void Start()
	{
		theManager = this;
		CurrentLevel = Level;
		_raceTime = 0;
	}

	void Update()
	{
		if (!Global.isPaused)
		{
			TimeRemaining -= Time.deltaTime;
			_raceTime += Time.deltaTime;
			if (TimeRemaining <= 0)
			{
				TimeRemaining = 0;
				Application.LoadLevel(Global.SCENE_CHOOSELEVEL);
			}
		}
	}

	public void OnPassCheckPoint()
	{
		TimeRemaining += CheckPointTime;
	}

	public void OnEnterNewSection(TrackSection section)
	{
		SignImage.sprite = Global.Signs[section.Sign];
		SignImage.enabled = true;
	}

	public void OnExitSection()
	{
		SignImage.enabled = false;
	}

	public void OnPassFinishLine()
	{
		Global.Details = new CompletionDetails();
		Global.Details.CompletionTime = _raceTime;
		Global.Details.Level = CurrentLevel;
		Application.LoadLevel(Global.SCENE_COMPLETE);
	}
}
