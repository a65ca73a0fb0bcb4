using System;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	[Serializable]
	public abstract class PercepteronBase
	{
		private Layer inputLayer;
		private Layer outputLayer;
		
		/// <summary>
		/// Trains the network, given a pattern set and the number of times to iterate through the pattern set
		/// </summary>
		/// <param name='trainingData'>
		/// A pattern set.
		/// </param>
		/// <param name='iterations'>
		/// The number of times to go through the pattern set
		/// </param>
		public abstract void TrainNetwork(PatternSet trainingData, int iterations);		
		
		/// <summary>
		/// Sets all weights - the size of the new weights list must match the amount of weights in the network
		/// </summary>
		/// <param name='newWeights'>
		/// A list of new weights to set
		/// </param>
		public abstract void SetAllWeights(List<float> newWeights);
		
		/// <summary>
		/// Gets all the weights in the network
		/// </summary>
		/// <returns>
		/// A list of floats
		/// </returns>
		public abstract List<float> GetAllWeights();
		
		/// <summary>
		/// Generates a pattern set from old network. Each pattern will be random and the 
		/// output of the network will be recorded.
		/// </summary>
		/// <param name='noOfPatterns'>
		/// The amount of patterns to create.
		/// </param>
		/// <param name='binaryValues'>
		/// If true inputs will be 1 or 0, otherwise real values between 0 and 1
		/// </param>
		public abstract PatternSet GeneratePatternSetFromNetwork(int noOfPatterns, bool binaryValues);
		
		protected PercepteronBase ()
		{
		}
		
		public Layer InputLayer
		{
			get
			{
				return inputLayer;
			}	
			set
			{
				inputLayer= value;
			}
		}
	
		public Layer OutputLayer
		{
			get
			{
				return outputLayer;
			}	
			set
			{
				outputLayer= value;
			}
		}
	
	}
}
