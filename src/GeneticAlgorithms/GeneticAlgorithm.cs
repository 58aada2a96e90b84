/*
 * Runs a generational genetic algorithm over a list of individuals. The constructor fills the
 * population through the supplied operations. Each NextGeneration call replaces the population by
 * fitness-proportional selection, then crosses adjacent pairs and mutates every member in place.
 * All steps share the Random passed to the constructor.
 */
namespace GeneticAlgorithms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GeneticAlgorithm<T> where T : Individual
    {
        Random random;
        List<T> individuals;

        public List<T> Individuals
        {
            get { return individuals; }
            set { individuals = value; }
        }
        GeneticAlgorithmOperations<T> operations;

        public GeneticAlgorithmOperations<T> Operations
        {
            get { return operations; }
            private set { operations = value; }
        }

        public GeneticAlgorithm(GeneticAlgorithmOperations<T> operations, Random random, int individualCount)
        {
            Individuals = new List<T>();
            Operations = operations;
            this.random = random;
            for (int i = 0; i < individualCount; i++)
            {
                Individuals.Add(operations.CreateAtRandom(random));

            }
        }

        public void Select()
        {

            // Fitnesses are read once, so wheel slot i matches Individuals[i] for the whole loop.
            var roulette = new RouletteWheel(Individuals.Select(i => i.GetFitness()).ToArray());

            int count = Individuals.Count;
            List<T> newIndividuals = new List<T>();
            for (int i = 0; i < count; i++)
            {
                var selected = Individuals[roulette.GetValue(random.NextDouble())];
                // Each pick goes through Operations.Copy before Cross and Mutate change entries in
                // place.
                newIndividuals.Add(Operations.Copy(selected));
            }

            Individuals = newIndividuals;
        }
        public void Mutate(double rate)
        {
            foreach (var individual in Individuals)
            {
                Operations.Mutate(individual, random, rate);
            }
        }
        public void Cross(double rate)
        {
            // Pairs are (0,1), (2,3) and so on; with an odd count the last individual is never
            // crossed.
            int pairCount = Individuals.Count / 2;
            for (int i = 0; i < pairCount * 2; i += 2)
            {
                // A pair is crossed only when the draw is at most rate: with rate 0.7, a draw of
                // 0.8 skips the pair.
                if (random.NextDouble() > rate) continue;
                Operations.Crossover(Individuals[i], Individuals[i + 1], random);
            }
        }
        public void NextGeneration(double crossoverRate, double mutationRate)
        {
            Select();
            Cross(crossoverRate);
            Mutate(mutationRate);
        }
    }
}
