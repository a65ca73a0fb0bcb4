/*
 * One weighted connection from a source unit: it supplies that unit's weighted activation and
 * adjusts its own weight from an error signal.
 */
using System;

namespace Unity.Custom.AI.NeuralNetworks
{
	[Serializable]
	public class NeuronLink
	{
		
		/// <summary>
		/// Static, so one learning rate is shared by every link in every network, and
		/// BinaryFormatter does not save it with a network.
		/// </summary>
		private static float learningConst= 0.1f;
		private float weight;
		private NeuronUnit connectedNeuronUnit;
		
		public NeuronLink (NeuronUnit linkTo, float linkWeight)
		{
			// The starting weight is a uniform value in [0,1) from RandomNormal.
			weight= (float) RandomNormal();
			
			connectedNeuronUnit= linkTo;
			
		}
		public NeuronUnit ConnectedNeuronUnit
		{
			get
			{
				return connectedNeuronUnit;
			}
		}
		
		/// <summary>
		/// Static variable used in calculating learning rate for the ENTIRE ANN
		/// </summary>
		/// <value>
		/// The learning constant.
		/// </value>
		public static float LearingConstant
		{
			get
			{
				return learningConst;
			}
			set
			{
				learningConst= value;
			}
		}
		
		public float Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight= value;
			}
		}
		
		public float WeightedActivation
		{
			get
			{
				return CalculatedWeightedLink();
			}
		}
		
		public static double RandomNormal()
		{
			Random rand=new Random(BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0));
			return rand.NextDouble();
		}
		
		private float CalculatedWeightedLink()
		{
			return connectedNeuronUnit.Activation * Weight;
		}
		
		public void LearnWeight(float error)
		{
			// The change is rate times error times source activation: 0.1 * 0.5 * 0.8 adds 0.04.
			float change= LearingConstant * error * connectedNeuronUnit.Activation;
			
			Weight+= change;	
		}
	}
}
