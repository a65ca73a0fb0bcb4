/*
 * An ordered list of neuron units forming one network layer, plus wiring that feeds every unit of
 * the layer into a given downstream unit.
 */
using System;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	[Serializable]
	public class Layer
	{
		private List<NeuronUnit> layerUnits;
		
		public Layer ()
		{
			layerUnits= new List<NeuronUnit>();
		}
		
		public Layer (int numberOfUnits, bool isInputLayer, float defaultInputValue)
		{
			layerUnits= new List<NeuronUnit>();
			
			for(int index= 0;index < numberOfUnits;index++)
			{
				AddUnit(new NeuronUnit(isInputLayer, defaultInputValue));
			}
		}
		
		public List<NeuronUnit> UnitsInLayer
		{
			get
			{
				return layerUnits;
			}
		}
		
		public void AddUnit(NeuronUnit newUnit)
		{
			layerUnits.Add(newUnit);
		}
		
		/// <summary>
		/// Links the given unit to every unit in this layer.
		/// </summary>
		public void ConnectToWholeLayer(NeuronUnit connectTo, float defaultWeight)
		{
			// Links are stored on the downstream unit and point back at the units of this layer,
			// so activation is pulled from below whenever it is read.
			foreach(NeuronUnit unit in UnitsInLayer)
			{
				connectTo.AddConnection(new NeuronLink(unit, defaultWeight));
			}
		}
		
		/// <summary>
		/// Reading Activation recomputes it through every incoming link.
		/// </summary>
		private string CalculateUnitMatrixString()
		{
			string s= "[";
			
			foreach(NeuronUnit unit in layerUnits)
			{
				s+= " " + unit.Activation + " ";
			}
			s+= "]";
			
			return s;
		}
		
		public override string ToString ()
		{
			return CalculateUnitMatrixString();
		}
	}
}
