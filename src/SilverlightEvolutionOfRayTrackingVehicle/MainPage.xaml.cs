/*
 * Runs the evolution on every rendered frame: each frame advances all 100 worlds of the genetic
 * algorithm. When a generation's frame budget runs out, the average fitness is plotted, the next
 * generation is bred, and every world is rebuilt with a fresh random light. A separate display
 * copy of the first individual follows a light at the mouse pointer, and Draw renders that copy.
 * Initialize must run before the Rendering handler is attached, since Update relies on ga and
 * visibleWorld.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public partial class MainPage : UserControl
	{
		World visibleWorld;
		GeneticAlgorithms.GeneticAlgorithm<World> ga;

		Random random = new Random();
		List<double> fitnessLog = new List<double>();

		int loopCount;
		ConfigurationViewModel viewModel;


		public MainPage()
		{
			InitializeComponent();

			viewModel = (ConfigurationViewModel)Resources["viewModel"];
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Initialize();
			CompositionTarget.Rendering += (a, b) =>
			{
				Update();
				Draw();
			};
		}

		void Initialize()
		{
			loopCount = 0;
			ga = new GeneticAlgorithms.GeneticAlgorithm<World>(new WorldGAOperations(), random, 100);

			initializeWorlds();
		}

		void initializeWorlds()
		{
			foreach (World world in ga.Individuals)
			{
				world.Initialize();
				world.SetRandomLightPosition(random, 300);
			}

			// The display world has its own genome copy and its own light, so moving its light
			// with the mouse leaves the population's lights untouched.
			visibleWorld = ga.Operations.Copy(ga.Individuals[0]);
			visibleWorld.Initialize();
		}

		void Update()
		{
			loopCount++;
			// Generation length is counted in frames, assuming 60 per second; with 10 seconds,
			// breeding happens on the 601st frame.
			if (loopCount > viewModel.OneGenerationSeconds * 60)
			{
				addFitness(ga.Individuals.Average(w => w.GetFitness()));
				loopCount = 0;
				ga.NextGeneration(viewModel.CrossoverRate, viewModel.MutationRate);
				// A world's vehicle and neurons are built from its genome in Initialize, so the
				// worlds must be rebuilt after breeding.
				initializeWorlds();
			}

			var mp = mousePosition;
			visibleWorld.Light.Position = new Vector2D(mp.X, mp.Y);
			visibleWorld.Update();
			foreach (World world in ga.Individuals)
			{
				world.Update();
			}
		}

		private void addFitness(double fitness)
		{
			fitnessLog.Add(fitness);
			fitnessView.Points.Clear();
			for (int i = 0; i < fitnessLog.Count; i++)
			{
				// Each generation takes four pixels across, and fitness is divided by 50 for the
				// vertical scale.
				fitnessView.Points.Add(new Point(i * 4, fitnessLog[i] / 50));
			}
		}

		void Draw()
		{
			Vehicle vehicle = visibleWorld.Vehicle;
			vehicleView.RenderTransform = new RotateTransform()
			{
				Angle = vehicle.Rotation
			};
			// Rotates around the view's centre, matching the vehicle's centre-based position.
			vehicleView.RenderTransformOrigin = new Point(0.5, 0.5);
			Canvas.SetLeft(vehicleView, vehicle.Position.X - vehicle.Radius);
			Canvas.SetTop(vehicleView, vehicle.Position.Y - vehicle.Radius);

			Canvas.SetLeft(pointLightView, mousePosition.X - pointLightView.Width / 2);
			Canvas.SetTop(pointLightView, mousePosition.Y - pointLightView.Height / 2);
		}

		private void restartButton_Click(object sender, RoutedEventArgs e)
		{
			Initialize();
			fitnessLog.Clear();
		}

		Point mousePosition;
		private void Canvas_MouseMove(object sender, MouseEventArgs e)
		{
			mousePosition = e.GetPosition(null);
		}
	}
}
