/*
 * Implemented by sensors and neurons, so connections can read either as a signal.
 */
namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public interface SignalNode
	{
		double GetValue();
	}
}
