/*
 * A mutable 2D vector value type with arithmetic, dot product, length, rotation and normalization,
 * used for vehicle, sensor and light geometry.
 */
using System;

namespace SilverlightEvolutionOfRayTrackingVehicle
{
	public struct Vector2D
	{
		public double X;
		public double Y;

		public Vector2D(double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		public static double Dot(Vector2D v1, Vector2D v2)
		{
			return v1.X * v2.X + v1.Y * v2.Y;
		}

		public static Vector2D operator +(Vector2D v1, Vector2D v2)
		{
			return new Vector2D(v1.X + v2.X, v1.Y + v2.Y);
		}

		public static Vector2D operator -(Vector2D v1, Vector2D v2)
		{
			// Subtraction is addition of the negated vector.
			return v1 + -v2;
		}

		public static Vector2D operator -(Vector2D v)
		{
			return new Vector2D(-v.X, -v.Y);
		}

		public static Vector2D operator *(Vector2D v1, double scale)
		{
			return new Vector2D(v1.X * scale, v1.Y * scale);
		}

		public static Vector2D operator /(Vector2D v1, double division)
		{
			return new Vector2D(v1.X / division, v1.Y / division);
		}

		public override string ToString()
		{
			return "{X:" + this.X + ", Y:" + this.Y + "}";
		}

		/// <summary>
		/// Compares both components exactly, with no tolerance.
		/// </summary>
		public static bool operator ==(Vector2D v1, Vector2D v2)
		{
			return v1.X == v2.X && v1.Y == v2.Y;
		}

		public static bool operator !=(Vector2D v1, Vector2D v2)
		{
			return !(v1 == v2);
		}

		/// <summary>
		/// Rotates by degrees using the standard rotation matrix; e.g. (0, 1) rotated by 90 gives
		/// (-1, 0).
		/// </summary>
		public Vector2D Rotate(double angleDegree)
		{
			double angleRadian = angleDegree / 180 * Math.PI;

			return new Vector2D
			{
				X = X * Math.Cos(angleRadian) - Y * Math.Sin(angleRadian),
				Y = X * Math.Sin(angleRadian) + Y * Math.Cos(angleRadian),
			};
		}

		public double Length()
		{
			return Math.Sqrt(Vector2D.Dot(this, this));
		}

		/// <summary>
		/// Divides each component by the length, so a zero vector yields NaN components.
		/// </summary>
		public static Vector2D Normalize(Vector2D vector2D)
		{
			double length = vector2D.Length();
			return vector2D / length;
		}
	}
}
