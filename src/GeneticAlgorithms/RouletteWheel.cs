/*
 * Picks an index with probability proportional to its fitness.
 */
namespace GeneticAlgorithms
{
    using System.Linq;

    public class RouletteWheel
    {
        double[] fitnesses;

        public RouletteWheel(double[] fitnesses)
        {
            this.fitnesses = fitnesses;
        }
        /// <summary>
        /// Returns the first index whose cumulative fitness share exceeds ratio. For {1, 3} and
        /// ratio 0.3, the shares are 0.25 then 1.0, so it returns 1. If no share exceeds ratio, it
        /// returns 0.
        /// </summary>
        public int GetValue(double ratio)
        {
            double total = 0;
            double totalFitness = fitnesses.Sum();
            for (int i = 0; i < fitnesses.Length; i++)
            {
                total += fitnesses[i];
                if ((total / totalFitness) > ratio)
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
