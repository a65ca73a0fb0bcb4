/*
 * One training example: a list of input values and a list of expected output values, filled by
 * PatternSet loading or generation.
 */
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	public class Pattern
	{
		private List<float> inputList;
		private List<float> outputList;
		
		public Pattern ()
		{
			inputList= new List<float>();
			outputList= new List<float>();
		}
		
		public List<float> Input
		{
			get
			{
				return inputList;
			}
		}
		public List<float> Output
		{
			get
			{
				return outputList;
			}
		}
		
		public void AddToInput(float value)
		{
			inputList.Add(value);
		}
		
		public void AddToOutput(float value)
		{
			outputList.Add(value);	
		}
		
		/// <summary>
		/// Inputs 0.1 and 0.2 with output 1 print as "0.1 0.2 = 1 ".
		/// </summary>
		public override string ToString ()
		{
			string s= string.Empty;
			
			foreach(float aFloat in inputList)
			{
				s+= aFloat + " ";
			}
			
			s+= "= ";
			
			foreach(float aFloat in outputList)
			{
				s+= aFloat + " ";
			}
			
			return s;
		}
	}
}
