/*
 * Static helpers for networks: picking the winning output unit, making random ints, and writing or
 * reading whole single- and multi-layer networks with BinaryFormatter. Loading goes through a
 * nested binder that checks every type named in the stream before it is created.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace Unity.Custom.AI.NeuralNetworks
{
	public class ANNHelper
	{
		public ANNHelper ()
		{
		}
		
		/// <summary>
		/// Scans the output activations, restarting the candidate list on a new maximum and
		/// appending on a tie, then picks one candidate at random. Activations 0.2, 0.9, 0.9 yield
		/// index 1 or 2. An empty output layer throws, since RandomInt(0,0) returns 0 and the list
		/// is empty.
		/// </summary>
		public static int GetIndexOfHighestOutput(PercepteronBase theANN)
		{
			int indexOfHighest;
			
			float highestActivation= float.NegativeInfinity;
			
			List<int> indexes= new List<int>();
			
			for(int i= 0;i < theANN.OutputLayer.UnitsInLayer.Count;i++)
			{
				
				if(theANN.OutputLayer.UnitsInLayer[i].Activation > highestActivation)
				{
					indexes= new List<int>();
					indexes.Add(i);
					highestActivation= theANN.OutputLayer.UnitsInLayer[i].Activation;
					
				}
				else if(theANN.OutputLayer.UnitsInLayer[i].Activation == highestActivation)
				{
					indexes.Add(i);
				}
				
				
			}
			
			indexOfHighest= indexes[RandomInt(0,indexes.Count)];
			
			
			return indexOfHighest;
			
		}
		
		public static int RandomInt(int min, int max)
		{
			// Each call seeds a fresh Random from the first four bytes of a new Guid; max is
			// exclusive.
			Random rand=new Random(BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0));
			return rand.Next(min,max);
		}
		
		public static void SaveMLP(MultiLayerPercepteron theANN, string filename)
		{
			// FileMode.Create replaces any existing file.
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
			    BinaryFormatter bf = new BinaryFormatter();
			    bf.Serialize(fs, theANN);
			}	
		}
		
		public static MultiLayerPercepteron LoadMLP(string filename)
		{
			MultiLayerPercepteron theANN= null;
			
			// A missing file returns null rather than throwing.
			if(File.Exists(filename))
			{
				using (FileStream fs = new FileStream(filename, FileMode.Open))
				{
				    BinaryFormatter bf = new BinaryFormatter();
				    bf.Binder= new NetworkBinder();
				    theANN=(MultiLayerPercepteron) bf.Deserialize(fs);
				}				
			}
			
			return theANN;
		}
		
		public static void SaveSLP(SingleLayerPercepteron theANN, string filename)
		{
			
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
			    BinaryFormatter bf = new BinaryFormatter();
			    bf.Serialize(fs, theANN);
			}	
		}
		
		public static SingleLayerPercepteron LoadSLP(string filename)
		{
			
			SingleLayerPercepteron theANN= null;
			
			if(File.Exists(filename))
			{
				using (FileStream fs = new FileStream(filename, FileMode.Open))
				{
				    BinaryFormatter bf = new BinaryFormatter();
				    bf.Binder= new NetworkBinder();
				    theANN=(SingleLayerPercepteron) bf.Deserialize(fs);
				}				
			}
			
			return theANN;
		}
		
		/// <summary>
		/// Only lets network types, lists and arrays of them and primitive values be read back.
		/// </summary>
		private sealed class NetworkBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Resolves the assembly-qualified name; an unknown or disallowed type aborts
				// deserialization with SerializationException.
				Type type= Type.GetType(typeName + ", " + assemblyName);
				
				if(type == null || !IsAllowed(type))
				{
					throw new SerializationException("Type not allowed: " + typeName);
				}
				
				return type;
			}
			
			/// <summary>
			/// Arrays and List&lt;T&gt; are judged by their element type, recursively. Any other
			/// non-primitive type must sit in this helper's own namespace.
			/// </summary>
			private static bool IsAllowed(Type type)
			{
				if(type.IsArray)
				{
					return IsAllowed(type.GetElementType());
				}
				
				if(type.IsPrimitive)
				{
					return true;
				}
				
				if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					return IsAllowed(type.GetGenericArguments()[0]);
				}
				
				return type.Namespace == typeof(ANNHelper).Namespace;
			}
		}
	}
}
