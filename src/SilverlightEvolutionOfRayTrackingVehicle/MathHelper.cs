/*
 * Converts radians to degrees; e.g. π/2 gives 90.
 */
using System;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public static class MathHelper
	{
		public static double ToDegree(double radian)
		{
			return radian / Math.PI * 180;
		}
	}
}
