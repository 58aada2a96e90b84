/*
 * Forms one individual for the genetic algorithm. Its genome wires eight light sensors on a fresh
 * vehicle to two wheel neurons, and its fitness grows by the light received on each Update. Genome
 * must be set before Initialize, and Initialize must run before Update or SetRandomLightPosition,
 * which reads the vehicle's position. The world owns one light of quantity 500, which all of its
 * sensors share.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	class World : GeneticAlgorithms.Individual
	{
		double fitness;

		public Vehicle Vehicle { get; private set; }
		public Genome Genome { get; set; }

		public void Initialize()
		{
			Vehicle = new Vehicle();
			Vehicle.Position = new Vector2D(200, 200);

			List<LightSensor> sensors = new List<LightSensor>();
			sensors.Add(createSensor(45));
			sensors.Add(createSensor(-45));
			sensors.Add(createSensor(30));
			sensors.Add(createSensor(-30));
			sensors.Add(createSensor(15));
			sensors.Add(createSensor(-15));
			sensors.Add(createSensor(135));
			sensors.Add(createSensor(-135));

			Neuron leftNeuron = new Neuron();
			// Sensor i feeds each neuron through weight i, so the genome's eight weights per side
			// match the eight sensors.
			for (int i = 0; i < this.Genome.LeftWeights.Length; i++)
			{
				leftNeuron.From.Add(new Connection() { Source = sensors[i], Weight = this.Genome.LeftWeights[i] });
			}

			Neuron rightNeuron = new Neuron();
			for (int i = 0; i < this.Genome.RightWeights.Length; i++)
			{
				rightNeuron.From.Add(new Connection() { Source = sensors[i], Weight = this.Genome.RightWeights[i] });
			}

			Vehicle.LeftWheelInput = leftNeuron;
			Vehicle.RightWheelInput = rightNeuron;

			// Sensors are attached while the vehicle is still at rotation zero, so their offsets
			// are taken in its body frame.
			foreach (LightSensor sensor in sensors)
			{
				Vehicle.AddSensor(sensor);
			}
		}

		private LightSensor createSensor(double angleDegree)
		{
			return new LightSensor()
			{
				Size = 1,
				Position = Vehicle.GetSurfacePosition(angleDegree),
				Direction = Vehicle.GetRotatedDirection(angleDegree),
				Light = Light
			};
		}

		public void Update()
		{
			Vehicle.Update();
			// Fitness accumulates on every frame and is not reset within this class.
			fitness += getLightQuantity();
		}

		private double getLightQuantity()
		{
			// Uses the same inverse-distance falloff as the sensors, with the vehicle's radius as
			// the size, capped at the quantity; e.g. 300 away: 500·15/(600π)≈4.0.
			return Math.Min(Light.Quantity * Vehicle.Radius / ((Vehicle.Position - Light.Position).Length() * 2 * Math.PI), Light.Quantity);
		}


		public double GetFitness()
		{
			return fitness;
		}

		private Vector2D RandomRelativePosition(Random random, double distance)
		{
			// Both components lie in [-1, 1) before normalizing, so the light lands exactly
			// distance away in a random direction.
			Vector2D relative = new Vector2D(random.NextDouble() * 2 - 1, random.NextDouble() * 2 - 1);
			relative = Vector2D.Normalize(relative);
			return relative * distance;
		}

		public void SetRandomLightPosition(Random random, double distance)
		{
			Light.Position = this.Vehicle.Position + this.RandomRelativePosition(random, distance);
		}

		public PointLight Light = new PointLight()
		{
			Quantity = 500
		};
	}
}
