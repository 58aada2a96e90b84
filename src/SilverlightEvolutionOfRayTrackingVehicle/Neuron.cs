/*
 * Neurons output the weighted sum of their sources, recomputed on every call with no activation;
 * Connection pairs a source with its weight.
 */
using System.Collections.Generic;
using System.Linq;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public class Neuron : SignalNode
	{
		public List<Connection> From = new List<Connection>();

		public double GetValue()
		{
			return From.Sum(c => c.Source.GetValue() * c.Weight);
		}
	}

	public class Connection
	{
		public double Weight;
		public SignalNode Source;
	}
}
