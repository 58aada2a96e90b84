/*
 * Runs the simulation the way the application does: 100 worlds with the vehicle and light placed,
 * frames in which a genome-driven vehicle moves and gathers light as fitness, and a generation
 * that breeds from the worlds with fitness. worldWithLight gives uniform weights and a fixed
 * light, so the results of a frame can be worked out by hand.
 */
using System;
using System.Linq;
using GeneticAlgorithms;
using Xunit;

namespace SilverlightEvolutionOfRayTrackingVehicle.Tests
{
	public class JobTests
	{
		// MainPage.Initialize and initializeWorlds.
		static GeneticAlgorithm<World> start(Random random)
		{
			var ga = new GeneticAlgorithm<World>(new WorldGAOperations(), random, 100);
			initializeWorlds(ga, random);
			return ga;
		}

		static void initializeWorlds(GeneticAlgorithm<World> ga, Random random)
		{
			foreach (World world in ga.Individuals)
			{
				world.Initialize();
				// The start test expects this light to be exactly 300 from the vehicle at (200,
				// 200).
				world.SetRandomLightPosition(random, 300);
			}
		}

		static World worldWithLight(double weight, Vector2D lightPosition)
		{
			World world = new World()
			{
				Genome = new Genome()
				{
					LeftWeights = Enumerable.Repeat(weight, 8).ToArray(),
					RightWeights = Enumerable.Repeat(weight, 8).ToArray(),
				}
			};
			world.Initialize();
			world.Light.Position = lightPosition;
			return world;
		}

		[Fact]
		public void StartMakesHundredWorldsWithTheLight300Away()
		{
			var ga = start(new Random(1));

			Assert.Equal(100, ga.Individuals.Count);
			Assert.All(ga.Individuals, world =>
			{
				Assert.True(world.Vehicle.Position == new Vector2D(200, 200));
				Assert.Equal(300, (world.Light.Position - world.Vehicle.Position).Length(), 9);
			});
		}

		[Fact]
		public void FrameDrivesTheVehicleThroughTheGenomeAndAddsTheLightItGets()
		{
			World near = worldWithLight(0.5, new Vector2D(200, 300));
			World far = worldWithLight(0.5, new Vector2D(200, 500));
			World unwired = worldWithLight(0, new Vector2D(200, 300));

			near.Update();
			far.Update();
			unwired.Update();

			// With both weights at 0.5, the vehicle moves one unit along +Y toward the light. With
			// zero weights it stays where it is.
			Assert.True(near.Vehicle.Position == new Vector2D(200, 201));
			Assert.True(unwired.Vehicle.Position == new Vector2D(200, 200));
			// The vehicle ends 99 from the light, so the expected value is 7500 / (198π), about
			// 12.06. The far world's light is farther away, so it earns less.
			Assert.Equal(500 * 15 / (99 * 2 * Math.PI), near.GetFitness(), 9);
			Assert.True(near.GetFitness() > far.GetFitness());
		}

		[Fact]
		public void GenerationBreedsCopiesOfTheWorldsThatEarnedFitness()
		{
			var random = new Random(2);
			var ga = start(random);
			World earner = ga.Individuals[3];
			// Only world 3 runs frames, so it is the only world with fitness above zero.
			for (int i = 0; i < 60; i++)
			{
				earner.Update();
			}

			// With both rates at 0 there is no crossing or mutation, so each child should be a
			// fresh copy of the earner's genome with its fitness reset to 0.
			ga.NextGeneration(0, 0);

			Assert.Equal(100, ga.Individuals.Count);
			Assert.All(ga.Individuals, world =>
			{
				Assert.Equal(0, world.GetFitness());
				Assert.NotSame(earner.Genome, world.Genome);
				Assert.Equal(earner.Genome.LeftWeights, world.Genome.LeftWeights);
				Assert.Equal(earner.Genome.RightWeights, world.Genome.RightWeights);
			});
			// Distinct compares array references here, so a count of 100 shows that each child
			// owns its own LeftWeights array.
			Assert.Equal(100, ga.Individuals.Select(w => w.Genome.LeftWeights).Distinct().Count());

			// The bred worlds are initialized again before running; after one frame each of them
			// has fitness above zero.
			initializeWorlds(ga, random);
			ga.Individuals.ForEach(w => w.Update());
			Assert.All(ga.Individuals, world => Assert.True(world.GetFitness() > 0));
		}
	}
}
