/*
 * Tests the model parts one at a time: the light sensor reading, the neuron's weighted sum,
 * vehicle movement from its wheel inputs along with its attached sensors, and genome copying with
 * zero-rate mutation. The Constant node feeds in fixed signals, so each expected value can be
 * worked out by hand.
 */
using System;
using System.Linq;
using Xunit;

namespace SilverlightEvolutionOfRayTrackingVehicle.Tests
{
	public class ModelTests
	{
		/// <summary>
		/// A signal source that always returns its set Value.
		/// </summary>
		class Constant : SignalNode
		{
			public double Value;
			public double GetValue() { return Value; }
		}

		static LightSensor sensorFacing(Vector2D direction, double distanceToLight)
		{
			return new LightSensor()
			{
				Size = 1,
				Position = new Vector2D(0, 0),
				Direction = direction,
				Light = new PointLight() { Position = new Vector2D(0, distanceToLight), Quantity = 500 }
			};
		}

		[Fact]
		public void LightSensorSeesOnlyTheLightItFacesUpToItsQuantity()
		{
			// Facing the light at distance 100 reads 500/(200π), about 0.796. At 0.01 the reading
			// is capped at the quantity 500 instead of about 7958. Facing away reads 0.
			Assert.Equal(500 / (100 * 2 * Math.PI), sensorFacing(new Vector2D(0, 1), 100).GetValue(), 9);
			Assert.Equal(500, sensorFacing(new Vector2D(0, 1), 0.01).GetValue());
			Assert.Equal(0, sensorFacing(new Vector2D(0, -1), 100).GetValue());
		}

		[Fact]
		public void NeuronSumsItsSourcesByWeight()
		{
			Neuron neuron = new Neuron();
			neuron.From.Add(new Connection() { Source = new Constant() { Value = 2 }, Weight = 0.5 });
			neuron.From.Add(new Connection() { Source = new Constant() { Value = 3 }, Weight = -1 });

			// 2 × 0.5 + 3 × (−1) = −2.
			Assert.Equal(-2, neuron.GetValue());
		}

		static Vehicle vehicle(double left, double right)
		{
			return new Vehicle()
			{
				LeftWheelInput = new Constant() { Value = left },
				RightWheelInput = new Constant() { Value = right }
			};
		}

		[Fact]
		public void VehicleGoesStraightOnEqualWheelsAndClampsThem()
		{
			Vehicle straight = vehicle(0.5, 0.5), clamped = vehicle(5, 5);

			straight.Update();
			clamped.Update();

			Assert.Equal(0, straight.Rotation);
			Assert.True(straight.Position == new Vector2D(0, 0.5));
			// An input of 5 moves the vehicle only 1 unit, the same as an input of 1 would.
			Assert.True(clamped.Position == new Vector2D(0, 1));
		}

		[Fact]
		public void VehicleTurnsOnUnequalWheelsWithItsSensors()
		{
			Vehicle turning = vehicle(1, -1);
			LightSensor sensor = new LightSensor() { Position = turning.GetSurfacePosition(0), Direction = turning.LookDirection };
			turning.AddSensor(sensor);

			turning.Update();

			// Opposite inputs of 1 and −1 cancel the forward motion and turn the vehicle by
			// atan(2/30), about 3.81 degrees.
			Assert.Equal(MathHelper.ToDegree(Math.Atan(2.0 / 30)), turning.Rotation, 9);
			Assert.True(turning.Position == new Vector2D(0, 0));
			// The sensor was placed before the update, so these checks show that the update turns
			// it with the vehicle and keeps it 15 out along the new look direction.
			Assert.Equal(turning.LookDirection.X, sensor.Direction.X, 9);
			Assert.Equal(turning.LookDirection.Y, sensor.Direction.Y, 9);
			Assert.Equal(15 * turning.LookDirection.X, sensor.Position.X, 9);
			Assert.Equal(15 * turning.LookDirection.Y, sensor.Position.Y, 9);
		}

		[Fact]
		public void GenomeCopyIsDeepAndMutateAtRateZeroChangesNothing()
		{
			Genome genome = new Genome(new Random(5));
			Genome copy = genome.Copy();

			// A zero rate must leave every weight as it was.
			genome.Mutate(new Random(6), 0);
			Assert.Equal(copy.LeftWeights, genome.LeftWeights);
			Assert.Equal(copy.RightWeights, genome.RightWeights);

			// Changing the copy leaves the original alone, which shows Copy gave it its own
			// arrays.
			copy.LeftWeights[0] += 1;
			copy.RightWeights[0] += 1;
			Assert.NotEqual(copy.LeftWeights[0], genome.LeftWeights[0]);
			Assert.NotEqual(copy.RightWeights[0], genome.RightWeights[0]);
		}
	}
}
