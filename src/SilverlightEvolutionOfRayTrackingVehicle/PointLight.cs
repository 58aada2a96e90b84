/*
 * Holds a light's position and emitted quantity, which sensors and the world's fitness read.
 */
namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public class PointLight
	{
		Vector2D position;
		double quantity;

		public Vector2D Position
		{
			get { return position; }
			set { position = value; }
		}
		public double Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
	}
}
