/*
 * Static math helpers: random numbers, random offsets to a value, a largest-axis distance, and
 * conversions and wrapping between angles, directions and degrees, with a field-of-view test built
 * on them.
 */
using UnityEngine;


namespace Unity.Custom.General
{
	public static class Helper
	{

		public static double RandomNormal()
		{
			// A new generator is seeded from four bytes of a fresh Guid on each call; the result
			// lies in [0,1).
			System.Random rnd=new System.Random(System.BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(),0));
			return rnd.NextDouble();
		}
		public static int RandomInt(int min, int max)
		{
			System.Random rnd=new System.Random(System.BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(),0));
			// max is exclusive, e.g. RandomInt(0,2) gives 0 or 1.
			return rnd.Next(min,max);
		}
		public static double GaussianRandom()
		{
			System.Random rnd=new System.Random(System.BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(),0));
			long x = rnd.Next();
			double result=0;
			// Three shift-and-xor rounds on a 64-bit value; each adds the old plus new value,
			// divided by 2^32 and then 2^31, to the sum.
			for(int i=0;i<3;i++)
			{
				long t = x;
				x ^= x << 13;
				x ^= x >> 17;
				x ^= x << 5;
				long w = t+x;
				result+=w/4294967296.0/2147483648.0;
			}
			return result;
		}
		public static float AddGaussianRandomness(float x, float maxVariant)
		{
			return x+GaussianRandomNormalised()*maxVariant;
		}
		public static float AddLinearRandomness(float x, float maxVariant)
		{
			float rnd=(float)RandomNormal();
			if(RandomInt (0,2)==0)
			{
				// Random sign with equal odds, so the result falls between x-maxVariant and
				// x+maxVariant.
				rnd= (0-rnd);
			}
			return x+(rnd*maxVariant);
		}
		public static float GaussianRandomNormalised()
		{
			return (float)GaussianRandom()/3f;
		}

		public static Vector2 ConvertPositionTo2D(Vector3 position)
		{
			return new Vector2(position.x,position.z);
		}

		/// <summary>
		/// Returns the largest absolute axis difference, not straight-line distance: (0,0,0) to
		/// (3,-5,1) gives 5.
		/// </summary>
		public static float GetDistance(Vector3 pos1, Vector3 pos2)
		{
			float  maxDistance;
			float distX, distY, distZ;
			Vector3 temp=pos1-pos2;
			distX = temp.x;
			if(distX<0)
			{
				distX=0-distX;
			}
			distY= temp.y;
			if(distY<0)
			{
				distY=0-distY;
			}
			distZ=temp.z;
			if(distZ<0)
			{
				distZ=0-distZ;
			}
			maxDistance=distX;
			if(distY>maxDistance)
			{
				maxDistance=distY;
			}
			if(distZ >maxDistance)
			{
				maxDistance=distZ ;
			}
			return maxDistance;
		}

		public static Vector2 CalculateDirectionVectorFromRotation(float rotation, float distance)
		{
			//rotation values from -pi - pi
			Vector2 result = new Vector2  ( (float)System.Math.Sin(rotation), (float)System.Math.Cos(rotation) );
			result=distance*result;
			return result;
		}
		public static float CalculateRotationFromDirectionVector(Vector2 direction)
		{
			//rval is between -pi and pi: 0 = forward, +1.5 = right, -1.5 = left, 3/-3 = backwards;
			return (float)System.Math.Atan2(direction.x,direction.y);
		}
		public static float WrapAngle(float radians)
		{
			while(radians<-Mathf.PI) radians += 2*Mathf.PI;
			while(radians>Mathf.PI) radians -= 2*Mathf.PI;
			return radians;
		}
		public static float ConvertToRadians(double angle)
		{
			return (float)((System.Math.PI/180)*angle);
		}
		public static float ConvertToDegrees(double angle)
		{
			return (float) (angle * (180.0 / System.Math.PI));
		}
		public static float WrapRadians(float angle)
		{
			float result=angle;
			// Adds or subtracts 2π only once, so inputs must lie within ±3π; WrapAngle loops
			// instead.
			if(result > System.Math.PI)
			{
				result-=2*Mathf.PI;
			}
			if(result<-System.Math.PI)
			{
				result+=2*Mathf.PI;
			}
			return result;
		}

		public static bool IsWithinFieldOfView(float currentAngle, float desiredAngle, float fieldOfView)
		{
			bool result=false;
			
			float FOV=ConvertToRadians(fieldOfView);
			float desired=WrapAngle(ConvertToRadians(desiredAngle));
			float current=WrapAngle(ConvertToRadians(currentAngle));
			float difference = desired-current;

			difference=WrapAngle(difference);
			
			// fieldOfView is the allowed deviation each side, bounds excluded: current 350° and
			// desired 10° wrap to -10° and 10°, a 20° gap that passes for 30.
			if(difference>0-FOV && difference<FOV)
			{
				result = true;
			}
			
			return result;
		}


	}
}
