// Replacement for the CameraTransitions plug-in's easing: a few ease curves, in, out and in-out.
using System;
using UnityEngine;

namespace CameraTransitions
{
	public enum EaseType { Linear, Quad, Cubic, Sine, Back }

	public enum EaseMode { In, Out, InOut }

	public static class Easing
	{
		/// <summary>
		/// From from (t = 0) to to (t = 1) along the curve; t is clamped to 0..1.
		/// </summary>
		public static float Ease(EaseType type, EaseMode mode, float from, float to, float t)
		{
			t = Mathf.Clamp01(t);
			float k;
			switch (mode) {
			case EaseMode.In: k = In(type, t); break;
			case EaseMode.Out: k = 1f - In(type, 1f - t); break;
			default: k = t < 0.5f ? In(type, 2f * t) / 2f : 1f - In(type, 2f - 2f * t) / 2f; break;
			}
			return from + (to - from) * k;
		}

		static float In(EaseType type, float t)
		{
			switch (type) {
			case EaseType.Quad: return t * t;
			case EaseType.Cubic: return t * t * t;
			case EaseType.Sine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.Back: return t * t * (2.70158f * t - 1.70158f); // overshoots a little below 0 at the start
			default: return t;
			}
		}
	}
}
