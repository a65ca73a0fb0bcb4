/*
 * Static fuzzy-set helpers. The membership functions map a crisp value onto a 0..1 degree, and the
 * AND, OR, NOT and averaging operators combine such degrees. Nothing holds state, so calls can be
 * made in any order.
 */
using System;

namespace Unity.Custom.AI.FuzzyLogic
{
	public class FuzzyLogic
	{
		public FuzzyLogic ()
		{
		}
		
		public static float GradeMembership(float value, float min, float max)
		{
			float result= 0;
			
			if(value <= min)
			{
				result= 0;
			}				
			else if(value >= max)
			{
				result= 1;
			}
			else
			{
				// Linear ramp (value - min) / (max - min): min 10, max 20, value 15 gives 1.5 - 1
				// = 0.5.
				result= (value / (max - min) ) - (min / (max - min));
			}
			
			
			return result;
			
		}
		
		public static float ReverseGradeMembership(float value, float min, float max)
		{
			float result= 0;
			
			if(value <= min)
			{
				result= 1;
			}				
			else if(value >= max)
			{
				result= 0;
			}
			else
			{
				// Mirror ramp (max - value) / (max - min): min 10, max 20, value 15 gives -1.5 + 2
				// = 0.5.
				result= -(value / (max - min) ) + (max / (max - min));
			}
			
			
			return result;
			
		}
		
		public static float TriangularMembership(float value, float min, float mid, float max)
		{
			float result= 0;
			
			// A value exactly at min scores 0 here; a value exactly at max falls through to the
			// falling edge and also scores 0.
			if(value <= min || value > max)
			{
				result= 0;
			}
			else if(value == mid)
			{
				result=1;
			}
			else if(value > min && value < mid)
			{
				result= (value / (mid - min) ) - (min / (mid - min));
			}
			else
			{
				// Falling edge: min 0, mid 10, max 20, value 15 gives -1.5 + 2 = 0.5.
				result= - (value / (max - mid) ) + (max / (max - mid));
			}
			
			return result;
			
		}
		
		public static float TrapezoidMembership(float value, float min1, float min2, float max1, float max2)
		{
			float result= 0;
			
			if(value <= min1 || value > max2)
			{
				result= 0;
			}
			else if(value >= min2 && value <= max1)
			{
				result=1;
			}
			else if(value > min1 && value < min2)
			{
				result= (value / (min2 - min1) ) - (min1 / (min2 - min1));
			}
			else
			{
				result= - (value / (max2 - max1) ) + (max2 / (max2 - max1));
			}
			
			return result;
			
		}
		
		/// <summary>
		/// Computes ((value - min) / (max - min)) raised to curve, with no clamping: min 0, max 10,
		/// value 5, curve 2 gives 0.25.
		/// </summary>
		public static float QuadraticMembership(float value, float min, float max, float curve)
		{
			
			float diff= max - min;
			float newValue= value - min;
			return (float) System.Math.Pow((newValue / diff), curve);			
		
		}
		
		#region Fuzzy Logic
		
		public static float FuzzyAND(float x, float y)
		{
			return System.Math.Min(x,y);	
		}
		
		public static float FuzzyOR(float x, float y)
		{
			return System.Math.Max(x,y);	
		}
		
		public static float FuzzyNOT(float x)
		{
			return 1 - x;	
		}
		
		public static float FuzzyPLUS(float x, float y)
		{
			return (x + y) / 2;	
		}
		
		/// <summary>
		/// Mean of all entries. Null returns 0, while an empty array divides 0 by 0 and yields NaN.
		/// </summary>
		public static float FUZZYPLUS(float[] values)
		{
			float result= 0;
			
			if(values != null)
			{
				float total= 0;
				
				for(int index= 0;index < values.Length;index++)
				{
					total+= values[index];
					
				}
				
				
				result = total / values.Length;
				
				
				
				
			}
			
			return result;
		}
		#endregion
	}
}
