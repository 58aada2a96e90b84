/*
 * Holds the two eight-weight arrays that drive a vehicle's left and right wheel neurons, each
 * weight drawn uniformly from [-1, 1). Copy gives an independent copy of both arrays. Mutate
 * redraws single weights with the given probability, and Crossover swaps same-index weights
 * between two genomes in place with even odds.
 */
using System;
using System.Linq;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	class Genome
	{
		public double[] LeftWeights;
		public double[] RightWeights;

		public Genome (Random random)
		{
			LeftWeights = Enumerable.Range(0, 8).Select(n => random.NextDouble() * 2 - 1).ToArray();
			RightWeights = Enumerable.Range(0, 8).Select(n => random.NextDouble() * 2 - 1).ToArray();
		}

		/// <summary>
		/// Leaves both arrays null; Copy fills them in its object initializer.
		/// </summary>
		public Genome()
		{
		}

		public Genome Copy()
		{
			return new Genome()
			{
				LeftWeights = LeftWeights.ToArray(),
				RightWeights = RightWeights.ToArray(),
			};
		}

		public void Mutate(Random random, double rate)
		{
			for (int i = 0; i < LeftWeights.Length; i++)
			{
				if (random.NextDouble() < rate)
				{
					LeftWeights[i] = random.NextDouble() * 2 - 1;
				}
			}
			for (int i = 0; i < RightWeights.Length; i++)
			{
				if (random.NextDouble() < rate)
				{
					RightWeights[i] = random.NextDouble() * 2 - 1;
				}
			}
		}

		/// <summary>
		/// Both genomes are changed in place, and g2's arrays must be at least as long as g1's,
		/// since the loops index by g1's lengths.
		/// </summary>
		public static void Crossover(Genome g1, Genome g2, Random random)
		{
			for (int i = 0; i < g1.LeftWeights.Length; i++)
			{
				if (random.NextDouble() < 0.5)
				{
					double t = g1.LeftWeights[i];
					g1.LeftWeights[i] = g2.LeftWeights[i];
					g2.LeftWeights[i] = t;
				}
			}
			for (int i = 0; i < g1.RightWeights.Length; i++)
			{
				if (random.NextDouble() < 0.5)
				{
					double t = g1.RightWeights[i];
					g1.RightWeights[i] = g2.RightWeights[i];
					g2.RightWeights[i] = t;
				}
			}
		}
	}
}
