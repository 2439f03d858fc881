/*
 * Pairs the pan and tilt joint limits into one value type. Equality requires both joints to be
 * equal under JointMotionProfile's exact field comparison.
 */
namespace Ion.Services.OpenJaus
{
	using System;

	public struct MotionProfile
	{
		public JointMotionProfile PanProfile;
		public JointMotionProfile TiltProfile;

		//-----------------------------------------------------------------------
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			MotionProfile profile2 = (MotionProfile) obj;

			// Uses JointMotionProfile's == operator, which calls Equals, so each pair of fields is
			// compared as doubles.
			return PanProfile == profile2.PanProfile && TiltProfile == profile2.TiltProfile;
		}

		//-----------------------------------------------------------------------
		public override int GetHashCode()
		{
			return PanProfile.GetHashCode() ^ ((int)((PanProfile.GetHashCode() * 3L) & 0xffffffffL));
		}

		//-----------------------------------------------------------------------
		public static bool operator ==(MotionProfile c1, MotionProfile c2)
		{
			return c1.Equals(c2);
		}

		//-----------------------------------------------------------------------
		public static bool operator !=(MotionProfile c1, MotionProfile c2)
		{
			return !c1.Equals(c2);
		}
	}
}
