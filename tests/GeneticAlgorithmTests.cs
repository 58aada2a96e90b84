/*
 * Tests the genetic algorithm's selection, crossover and mutation steps on populations of worlds.
 * Roulette selection follows each fitness's share, crossover swaps weights only inside pairs and
 * only as the rate allows, and mutation at rate one changes every weight. The crossover and
 * mutation tests take Copy snapshots first so the later comparisons aren't made against the same
 * live arrays.
 */
using System;
using System.Linq;
using GeneticAlgorithms;
using Xunit;

namespace SilverlightEvolutionOfRayTrackingVehicle.Tests
{
	public class GeneticAlgorithmTests
	{
		[Fact]
		public void RouletteWheelPicksInProportionToFitness()
		{
			var wheel = new RouletteWheel(new double[] { 1, 0, 3 });
			// Evenly spaced values 0, 0.001 … 0.999 act as uniform draws; fitnesses 1, 0, 3 sum to
			// 4, so index 0 gets a quarter (250) and index 2 three quarters (750).
			var picks = Enumerable.Range(0, 1000).Select(i => wheel.GetValue(i / 1000.0)).ToList();

			Assert.Equal(250, picks.Count(p => p == 0));
			Assert.Equal(0, picks.Count(p => p == 1));
			Assert.Equal(750, picks.Count(p => p == 2));
			// When all fitnesses are zero the expected pick is index 0.
			Assert.Equal(0, new RouletteWheel(new double[] { 0, 0, 0 }).GetValue(0.5));
		}

		[Fact]
		public void CrossSwapsWeightsWithinPairsAtRateOneAndNothingAtRateZero()
		{
			var ga = new GeneticAlgorithm<World>(new WorldGAOperations(), new Random(3), 5);
			var before = ga.Individuals.Select(w => w.Genome.Copy()).ToList();

			ga.Cross(0);
			for (int i = 0; i < 5; i++)
			{
				assertSameWeights(before[i], ga.Individuals[i].Genome);
			}

			ga.Cross(1);
			// Only pairs (0,1) and (2,3) are checked; the fifth individual has no partner and must
			// stay unchanged.
			for (int pair = 0; pair < 4; pair += 2)
			{
				Genome a = ga.Individuals[pair].Genome, b = ga.Individuals[pair + 1].Genome;
				// This catches a crossover that swaps nothing, which the index-by-index check
				// alone would accept.
				Assert.NotEqual(before[pair].LeftWeights.Concat(before[pair].RightWeights), a.LeftWeights.Concat(a.RightWeights));
				assertSwappedIndexByIndex(before[pair].LeftWeights, before[pair + 1].LeftWeights, a.LeftWeights, b.LeftWeights);
				assertSwappedIndexByIndex(before[pair].RightWeights, before[pair + 1].RightWeights, a.RightWeights, b.RightWeights);
			}
			assertSameWeights(before[4], ga.Individuals[4].Genome);
		}

		static void assertSameWeights(Genome expected, Genome actual)
		{
			Assert.Equal(expected.LeftWeights, actual.LeftWeights);
			Assert.Equal(expected.RightWeights, actual.RightWeights);
		}

		static void assertSwappedIndexByIndex(double[] oldA, double[] oldB, double[] a, double[] b)
		{
			for (int i = 0; i < a.Length; i++)
			{
				// At each index the pair either kept both values or exchanged both, so values are
				// never blended.
				Assert.True((a[i] == oldA[i] && b[i] == oldB[i]) || (a[i] == oldB[i] && b[i] == oldA[i]));
			}
		}

		[Fact]
		public void MutateAtRateOneChangesEveryGenome()
		{
			var ga = new GeneticAlgorithm<World>(new WorldGAOperations(), new Random(4), 5);
			var before = ga.Individuals.Select(w => w.Genome.Copy()).ToList();

			ga.Mutate(1);

			for (int i = 0; i < 5; i++)
			{
				for (int n = 0; n < 8; n++)
				{
					Assert.NotEqual(before[i].LeftWeights[n], ga.Individuals[i].Genome.LeftWeights[n]);
					Assert.NotEqual(before[i].RightWeights[n], ga.Individuals[i].Genome.RightWeights[n]);
				}
			}
		}
	}
}
