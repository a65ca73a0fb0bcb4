/*
 * Three-layer network: input, hidden and output layers are fully wired in the constructor and
 * trained by repeated passes of a simple error back-propagation over a pattern set. Activations
 * are never stored; each read pulls values up from the input units, so training and pattern
 * generation work by writing input values and then reading outputs.
 */
using System;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	[Serializable]
	public class MultiLayerPercepteron :PercepteronBase
	{
		
		
		private Layer hiddenLayer;
		
		public MultiLayerPercepteron (int unitsInInputLayer, int unitsInHiddenLayer, int unitsInOutputLayer)
		{
			InputLayer= new Layer(unitsInInputLayer, true, 0.5f);
			hiddenLayer= new Layer(unitsInHiddenLayer, false, 0.5f);
			OutputLayer= new Layer(unitsInOutputLayer, false, 0.5f);
			
			// Each hidden unit receives a link from every input unit, and each output unit one
			// from every hidden unit: 3-4-2 units give 12 + 8 links.
			foreach(NeuronUnit hidden in hiddenLayer.UnitsInLayer)
			{
				InputLayer.ConnectToWholeLayer(hidden, 0.5f);
			}
			
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				hiddenLayer.ConnectToWholeLayer(output, 0.5f);
			}
		}
		
		public static double RandomNormal()
		{
			Random rand=new Random(BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0));
			return rand.NextDouble();
		}
		
		#region PercepteronBase Overrides
		public override PatternSet GeneratePatternSetFromNetwork (int noOfPatterns, bool binaryValues)
		{
			PatternSet thePatternSet= new PatternSet();
			
			for(int i= 0;i < noOfPatterns;i++)
			{
				Pattern newPattern= new Pattern();
				
				foreach(NeuronUnit input in InputLayer.UnitsInLayer)
				{
					// Overwrites the network's real input values, so after the call the input
					// layer holds the last generated pattern.
					input.InputValue= (float) RandomNormal();
					
					if(binaryValues)
					{
						if(input.InputValue > 0.5)
						{
							input.InputValue= 1;	
							
						}
						else
						{
							input.InputValue= 0;
						}
					}
					newPattern.Input.Add(input.InputValue);	
					
				}
				
				// Outputs are read only after all inputs are set, recording what the network
				// computes for this pattern.
				foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
				{
					newPattern.Output.Add(output.Activation);
				}
				
				
				
				thePatternSet.AddPattern(newPattern);	
			}
			
			return thePatternSet;
		}
		
		public override List<float> GetAllWeights ()
		{
			List<float> weightsList= new List<float>();
			
			// Order is output-unit links first, then hidden-unit links, each unit's links in input
			// order; SetAllWeights reads the list in the same order.
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				foreach(NeuronLink connection in output.ConnectedLinks)
				{
					weightsList.Add(connection.Weight);
				}	
			}
			
			foreach(NeuronUnit hidden in hiddenLayer.UnitsInLayer)
			{
				foreach(NeuronLink connection in hidden.ConnectedLinks)
				{
					weightsList.Add(connection.Weight);
				}	
			}
			
			return weightsList;
		}
		
		public override void SetAllWeights (List<float> newWeights)
		{
			try
			{
				int index= 0;
							
				foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
				{
					foreach(NeuronLink connection in output.ConnectedLinks)
					{
						connection.Weight= newWeights[index];
						index++;
					}	
				}				
				
				foreach(NeuronUnit hidden in hiddenLayer.UnitsInLayer)
				{
					foreach(NeuronLink connection in hidden.ConnectedLinks)
					{
						connection.Weight= newWeights[index];
						index++;
					}	
				}
			}
			catch(Exception e)
			{
				// A list shorter than the weight count throws ArgumentOutOfRangeException,
				// rewrapped here after the earlier weights were already set; extra entries are not
				// read.
				throw new PercepteronException("Amount of weights in argument do not match amount of weights in network:" + e.Message);
			}
			
		}
		
		private void Train(Pattern p)
		{
			try
			{
				for(int index= 0;index < p.Input.Count;index++)
				{
					InputLayer.UnitsInLayer[index].InputValue= p.Input[index];
				}
				
				// Output weights change here before hidden errors are computed, so the
				// back-propagation below uses the already updated output weights.
				for(int index= 0;index < p.Output.Count;index++)
				{
					OutputLayer.UnitsInLayer[index].CalculateError(p.Output[index]);
					
					foreach(NeuronLink connection in OutputLayer.UnitsInLayer[index].ConnectedLinks)
					{
						connection.LearnWeight(OutputLayer.UnitsInLayer[index].Error);
					}	
					
				}
				
				
				foreach(NeuronUnit hidden in hiddenLayer.UnitsInLayer)
				{
					// Hidden error sums each output unit's Error times the weight of its link from
					// this hidden unit.
					hidden.CalculateBackPropergationError(OutputLayer);
					
					foreach(NeuronLink connection in hidden.ConnectedLinks)
					{
						connection.LearnWeight(hidden.Error);
						
					}
				}
			}
			catch(Exception e)
			{
				throw new PercepteronException("Pattern data does not match network:" + e.Message);
			}
			
		}
		
		public override void TrainNetwork (PatternSet trainingData, int iterations)
		{
			for(int index= 0;index < iterations;index++)
			{
				foreach(Pattern pattern in trainingData.Patterns)
				{
					Train(pattern);
				}
			}
		}
		#endregion
		
	}
}
