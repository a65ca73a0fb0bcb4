using System;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	[Serializable]
	public class NeuronUnit
	{
		private List<NeuronLink> connectedLinks;
		private bool isInputUnit;
		private float inputValue;
		private static float threshold;
		private float error;
		
		public string WeightMatrix
		{
			get
			{
				return CalculateWeightMatrixString();
			}
		}
		
		public const int ACTIVATION_MCP= 0;
		
		public const int ACTIVATION_CUSTOM= 2;
		
		public const int ACTIVATION_STIGMOID= 1;
		
		public const int ACTIVATION_NONE= -1;
		
		public float Error
		{
			get
			{
				return error;
			}
			set
			{
				error= value;
			}
		}
		private static int activationFunction= ACTIVATION_STIGMOID;
		
		public NeuronUnit ()
		{
			connectedLinks= new List<NeuronLink>();
			isInputUnit= false;
			inputValue= 0;
		}
		
		public NeuronUnit (bool isInput, float inputVal)
		{
			connectedLinks= new List<NeuronLink>();
			isInputUnit= isInput;
			inputValue= inputVal;
		}
		
		
		
		public float Activation
		{
			get
			{
				return CalculateActivation();
			}
		}
		
		public List<NeuronLink> ConnectedLinks
		{
			get
			{
				return connectedLinks;
			}
		}
		
		public float InputValue
		{
			get
			{
				return inputValue;
			}
			set
			{
				inputValue= value;
			}
		}
		
		public bool IsInputUnit
		{
			get
			{
				return isInputUnit;
			}
			set
			{
				isInputUnit= value;
			}
		}
		
		/// <summary>
		/// Static value to set the activation function. 
		/// A negative value is returned, which is the sum of all weighted links + unit output - 
		/// this is used for a single layer network
		/// </summary>
		public static int ActivationFunction
		{
			get
			{
				return activationFunction;
			}
			set
			{
				activationFunction= value;
			}
		}
		
		/// <summary>
		/// Static value to set the threshold befor activation function. 
		/// Only used in the Heaviside step function.
		/// </summary>
		public static float Threshold
		{
			get
			{
				return threshold;
			}
			set
			{
				threshold= value;
			}
		}
		
		
		/// <summary>
		/// Calculates the error between the actual output and the expected output
		/// </summary>
		/// <param name='expectedValue'>
		/// The expectedvalue is the activation expected from this unit.
		/// </param>
		public void CalculateError(float expectedValue)
		{
			Error= expectedValue - Activation;
		}
		
		/// <summary>
		/// Back propergates the error from the upper layer.
		/// This algorithm find links that point to this unit upper by filtering of the connected units for each
		/// unit in the upper layer.
		/// </summary>
		/// <param name='upperLayer'>
		/// The upper layer is the layer in the network that this unit propergates to. This must be given for
		/// back propergation to occur.
		/// </param>
		public void CalculateBackPropergationError(Layer upperLayer)
		{
			Error= 0;
			
			foreach(NeuronUnit aUnit in upperLayer.UnitsInLayer)
			{
				foreach(NeuronLink link in aUnit.ConnectedLinks)
				{
					if(link.ConnectedNeuronUnit == this)
					{
						Error+= (aUnit.Error * link.Weight);
					}
				}
			}
		}
		
		public void AddConnection(NeuronLink newLink)
		{
			connectedLinks.Add(newLink);	
		}
		
		#region Neuron full activation calculation
		private float GetWeightedLinksTotal()
		{
			float total= 0;
			
			foreach(NeuronLink connection in connectedLinks)
			{
				total+= connection.WeightedActivation;
			}
			
			return total;
		}
		
		private float NEG(float value)
		{
			return (0 - value);
		}
		
		/// <summary>
		/// THIS IS MEANT TO BE OVERRIDED. FOR A CUSTOM ACTIVATION FUNCTION
		/// </summary>
		/// <returns>
		/// The activation function.
		/// </returns>
		public virtual float CustomActivationFunction(float weightedSumOfInputs)
		{
			return weightedSumOfInputs;
		}
		
		private string CalculateWeightMatrixString( )
		{
			string s= "[";
			
			foreach(NeuronLink connection in connectedLinks)
			{
				s+= " " + connection.Weight + " ";	
			}
			s+= "]";
			
			
			return s;
		}
		
		
		public void TrainAllWeights()
		{
			foreach(NeuronLink connection in connectedLinks)
			{									
				connection.LearnWeight(Error);
			}
		}
		
		private float CalculateActivation()
		{
			
			float result= 0;
			
			if(IsInputUnit)
			{
				result= InputValue;	
									
			}
			else
			{
				switch(activationFunction)
				{
				case ACTIVATION_NONE:
					result= GetWeightedLinksTotal();
					break;
				case ACTIVATION_MCP:
					if(GetWeightedLinksTotal() < Threshold)
					{
						result= 0;
					}					
					else
					{
						result= 1;
					}
					break;
				case ACTIVATION_STIGMOID:
					result= 1f / (1f + (float) Math.Pow(Math.E, NEG(GetWeightedLinksTotal())));
					break;
				case ACTIVATION_CUSTOM:
					result= CustomActivationFunction(GetWeightedLinksTotal());
					break;
				}
			}
			result= (float) Math.Round(result, 3);	
			
			return result;
		}
		#endregion
	}
}
