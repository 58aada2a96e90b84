/*
 * Adapts World to the genetic algorithm by handing creation, copying, crossover and mutation to
 * its genome; new and copied worlds have no vehicle until Initialize runs.
 */
using System;
using GeneticAlgorithms;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	class WorldGAOperations : GeneticAlgorithmOperations<World>
	{
		public override World CreateAtRandom(Random random)
		{
			return new World()
			{
				Genome = new Genome(random)
			};
		}

		public override World Copy(World selected)
		{
			return new World()
			{
				Genome = selected.Genome.Copy()
			};
		}

		public override void Crossover(World a, World b, Random random)
		{
			Genome.Crossover(a.Genome, b.Genome, random);
		}

		public override void Mutate(World individual, Random random, double rate)
		{
			individual.Genome.Mutate(random, rate);
		}
	}
}
