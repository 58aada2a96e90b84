/*
 * Abstract hooks the algorithm calls to create, copy, recombine and mutate individuals of type T.
 */
namespace GeneticAlgorithms
{
    using System;

    public abstract class GeneticAlgorithmOperations<T> where T : Individual
    {
        public abstract T CreateAtRandom(Random random);
        public abstract T Copy(T selected);
        public abstract void Crossover(T a, T b, Random random);
        public abstract void Mutate(T individual, Random random, double rate);
    }
}
