/*
 * Holds the genetic algorithm settings the main page reads each frame, with defaults of 1%
 * mutation, 60% crossover and ten-second generations.
 */
namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public class ConfigurationViewModel
	{
		public double MutationRate { get; set; }
		public double CrossoverRate { get; set; }
		public double OneGenerationSeconds { get; set; }

		public ConfigurationViewModel()
		{
			this.MutationRate = 0.01;
			this.CrossoverRate = 0.6;
			this.OneGenerationSeconds = 10;
		}
	}
}
