/*
 * Models a directional sensor that reports how much of a point light reaches it, based on the
 * angle to the light and the distance.
 */
using System;
using System.Linq;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public class LightSensor : SignalNode
	{
		private Vector2D position;
		Vector2D direction;
		private double size;
		private PointLight light;

		public Vector2D Position
		{
			get { return position; }
			set { position = value; }
		}
		public Vector2D Direction
		{
			get { return direction; }
			set { direction = value; }
		}
		public double Size
		{
			get { return size; }
			set { size = value; }
		}

		public double GetValue()
		{
			Vector2D lightVec = Light.Position - Position;
			// Cosine between the sensor's facing and the unit vector toward the light; a light
			// behind the sensor gives a negative value and reads zero.
			double value = Vector2D.Dot(Vector2D.Normalize(lightVec), Direction);
			if (value < 0) return 0;
			// Scales by size over the circumference at that distance and caps at the light's
			// quantity; e.g. facing it, quantity 500, size 1, 100 away: 500/(200π)≈0.8.
			return Math.Min(value * Light.Quantity * Size / ((Position - Light.Position).Length() * 2 * Math.PI), Light.Quantity);
		}

		public PointLight Light
		{
			get { return light; }
			set { light = value; }
		}
	}
}
