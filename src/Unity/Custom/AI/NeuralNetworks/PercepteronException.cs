/*
 * Raised when weights or pattern data do not fit the network's shape.
 */
using System;

namespace Unity.Custom.AI.NeuralNetworks
{
	public class PercepteronException: Exception
	{
		public PercepteronException()
		{
			
		}
		public PercepteronException(string message): base(message)
		{
			
		}
	}
}
