/*
 * Simulates a round two-wheeled vehicle. Each Update clamps the left and right wheel signals to
 * [-1, 1], turns by their difference and moves along the new heading by their mean. It then
 * carries the attached sensors along. Sensors are stored as offsets from the vehicle at the time
 * they are added, so they keep their place on the body as it turns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	class Vehicle
	{
		public Vector2D Position;
		public SignalNode LeftWheelInput;
		public SignalNode RightWheelInput;

		public Vector2D LookDirection = new Vector2D(0, 1);
		public readonly double Radius = 15;
		public double Rotation;

		List<SensorHolder> sensors = new List<SensorHolder>();

		public void AddSensor(LightSensor sensor)
		{
			// The position offset is stored as it stands, and only the direction is rotated back,
			// so offsets match what updateSensors expects when the vehicle is at rotation zero.
			sensors.Add(new SensorHolder()
			{
				Sensor = sensor,
				RelativePosition = sensor.Position - this.Position,
				RelativeDirection = sensor.Direction.Rotate(-Rotation)
			});
		}

		public void Update()
		{
			double leftWheelSpeed = between(LeftWheelInput.GetValue(), -1, 1);
			double rightWheelSpeed = between(RightWheelInput.GetValue(), -1, 1);
			// The turn in degrees is the arctangent of the speed difference over twice the 15
			// radius; e.g. left 1, right -1 gives atan(2/30)≈3.8°.
			Rotation += MathHelper.ToDegree(Math.Atan((leftWheelSpeed - rightWheelSpeed) / (2 * Radius)));
			LookDirection = new Vector2D(0, 1).Rotate(Rotation);
			// Moves by the mean wheel speed, so equal and opposite speeds spin the vehicle on the
			// spot.
			Position += LookDirection * (leftWheelSpeed + rightWheelSpeed) / 2;

			updateSensors();
		}

		private double between(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		private void updateSensors()
		{
			foreach (SensorHolder sensor in sensors)
			{
				sensor.Sensor.Direction = sensor.RelativeDirection.Rotate(Rotation);
				sensor.Sensor.Position = this.Position + sensor.RelativePosition.Rotate(Rotation);
			}
		}

		public Vector2D GetRotatedDirection(double angleDegree)
		{
			return LookDirection.Rotate(angleDegree);
		}

		public Vector2D GetSurfacePosition(double angleDegree)
		{
			return this.Position + this.GetRotatedDirection(angleDegree) * this.Radius;
		}
	}

	/// <summary>
	/// Pairs a sensor with its position offset and facing relative to the vehicle body.
	/// </summary>
	public class SensorHolder
	{
		public LightSensor Sensor;
		public Vector2D RelativePosition;
		public Vector2D RelativeDirection;
	}
}
