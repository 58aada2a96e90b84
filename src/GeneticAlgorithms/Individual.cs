/*
 * Exposes the fitness score that weights roulette selection.
 */
namespace GeneticAlgorithms
{
    public interface Individual
    {
        double GetFitness();
    }
}
