/*
 * Network with only input and output layers, every output linked to every input. Training adjusts
 * an output's incoming weights whenever its rounded activation differs from the expected value.
 * Inputs are written into the input units and outputs are read back through Activation.
 */
using System;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	/// <summary>
	/// Single layer percepteron.
	/// </summary>
	[Serializable]
	public class SingleLayerPercepteron : PercepteronBase
	{
		
		public SingleLayerPercepteron (int unitsInInputLayer, int unitsInOutputLayer)
		{
			InputLayer= new Layer(unitsInInputLayer, true, 0.5f);			
			// Output units are non-input units, so their activation comes from their links and the
			// 0 input value is not read.
			OutputLayer= new Layer(unitsInOutputLayer, false, 0f);
			
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				InputLayer.ConnectToWholeLayer(output, 0.5f);
			}
		}
		
		private void Train(Pattern trainingPattern)
		{												
			
			for(int index= 0;index < trainingPattern.Input.Count;index++)
			{
				InputLayer.UnitsInLayer[index].InputValue= trainingPattern.Input[index];
			}
			
			for(int index= 0;index < trainingPattern.Output.Count;index++)
			{
				// Activation is rounded to three decimals, so training stops for a unit only when
				// that rounded value equals the target exactly: 0.9996 rounds to 1 and matches 1.
				if(OutputLayer.UnitsInLayer[index].Activation != trainingPattern.Output[index])
				{
					OutputLayer.UnitsInLayer[index].CalculateError(trainingPattern.Output[index]);
										
					OutputLayer.UnitsInLayer[index].TrainAllWeights();				
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Sets the input values.
		/// </summary>
		/// <param name='inputs'>
		/// The size of this array must match the input layer.Count
		/// </param>
		public void SetInputValues(float[] inputs)
		{
			// Loops over the inputs, so an array longer than the input layer throws and a shorter
			// one leaves later units unchanged.
			for(int index= 0;index < inputs.Length;index++)
			{
				InputLayer.UnitsInLayer[index].InputValue= inputs[index];		
				
			}
		}
		
		public override void TrainNetwork (PatternSet trainingData, int iterations)
		{
			// Zero iterations leaves the weights untouched; each pass visits the patterns in list
			// order.
			for(int index= 0;index < iterations;index++)
			{
				foreach(Pattern pattern in trainingData.Patterns)
				{
					Train(pattern);
				}
			}
		}
		
		public override void SetAllWeights (List<float> newWeights)
		{
			// Unlike the multi-layer version, a short list throws ArgumentOutOfRangeException
			// directly, after the earlier weights were already set.
			int index= 0;
			
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				foreach(NeuronLink connection in output.ConnectedLinks)
				{
					connection.Weight= newWeights[index];
					index++;
				}	
			}
		}
		
		public override List<float> GetAllWeights ()
		{
			List<float> weightsList= new List<float>();
			
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				foreach(NeuronLink connection in output.ConnectedLinks)
				{
					weightsList.Add(connection.Weight);
				}	
			}
			
			return weightsList;
		}
		
		public static double RandomNormal()
		{
			Random rand=new Random(BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0));
			return rand.NextDouble();
		}
		
		private Pattern GeneratePattern(bool binary)
		{
			Pattern p= new Pattern();
			
			
			// Writes random values into the real input units, then reads the outputs computed from
			// them.
			foreach(NeuronUnit input in InputLayer.UnitsInLayer)
			{
				input.InputValue= (float) RandomNormal();
					
				if(binary)
				{
					if(input.InputValue > 0.5f)
					{
						input.InputValue= 1f;	
						
					}
					else
					{
						input.InputValue= 0f;
					}
				}
				p.AddToInput(input.InputValue);	
				
			}
			
			foreach(NeuronUnit output in OutputLayer.UnitsInLayer)
			{
				p.AddToOutput(output.Activation);
			}
			return p;
		}
		
		
		public override PatternSet GeneratePatternSetFromNetwork (int noOfPatterns, bool binaryValues)
		{
			PatternSet thePatternSet= new PatternSet();
			
			for(int index= 0;index < noOfPatterns;index++)
			{				
				
				thePatternSet.AddPattern(GeneratePattern(binaryValues));
			}
			
			return thePatternSet;
		}
	}
}
