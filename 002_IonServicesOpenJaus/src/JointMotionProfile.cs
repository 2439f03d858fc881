/*
 * Holds one joint's velocity, acceleration and deceleration limits as a value type with value
 * equality. Equals compares all three doubles exactly, and both operators call Equals. The hash
 * folds a field's 64-bit pattern into 32 bits.
 */
namespace Ion.Services.OpenJaus
{
	using System;

	public struct JointMotionProfile
	{
		public double MaxVelocity;
		public double MaxAcceleration;
		public double MaxDeccelaration;

		//-----------------------------------------------------------------------
		public override bool Equals(object obj)
		{ 
			// A null argument, or a boxed object of any other type, is never equal.
			if (obj == null || this.GetType() != obj.GetType()) 
			{
				return false; 
			}

			JointMotionProfile profile2 = (JointMotionProfile) obj; 

			// Plain double comparison treats 0.0 and -0.0 as equal, and any NaN field makes a
			// profile unequal even to a copy of itself.
			if (MaxVelocity != profile2.MaxVelocity ||
				MaxAcceleration != profile2.MaxAcceleration ||
				MaxDeccelaration != profile2.MaxDeccelaration)
			{
				return false;
			}

			return true;
		}

		//-----------------------------------------------------------------------
		public override int GetHashCode()
		{
			long velocityBits = BitConverter.DoubleToInt64Bits(MaxVelocity);
			long accelerationBits = BitConverter.DoubleToInt64Bits(MaxAcceleration);
			long decelerationBits = BitConverter.DoubleToInt64Bits(MaxDeccelaration);

			// The 64-bit pattern is folded by taking the low 32 bits of bits*11 and XOR-ing them
			// with the low 32 bits of (high word * 13).
			return ((int)((decelerationBits * 11L) & 0xffffffffL)) ^ ((int)(((decelerationBits >> 32) * 13L) & 0xffffffffL));
		}

		//-----------------------------------------------------------------------
		public static bool operator ==(JointMotionProfile c1, JointMotionProfile c2)
		{
			return c1.Equals(c2);
		}

		//-----------------------------------------------------------------------
		public static bool operator !=(JointMotionProfile c1, JointMotionProfile c2)
		{
			return !c1.Equals(c2);
		}
	}
}
