// Stand-in for the Unity engine's small services (Debug, Mathf, Random, Time, AnimationCurve):
// just the calls that the game's scripts and the host make. Time.deltaTime is set by the host
// each frame, as the engine's player loop would.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message){
			System.Console.WriteLine(message);
		}

		public static void LogError(object message){
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max){
			return value < min ? min : (value > max ? max : value);
		}

		public static float Max(float a, float b){
			return a > b ? a : b;
		}

		public static float Round(float f){
			return (float)System.Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The max is excluded.
		public static int Range(int min, int max){
			return random.Next(min, max);
		}

		public static float Range(float min, float max){
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value){
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		List<Keyframe> keys = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys){
			foreach(Keyframe k in keys){
				AddKey(k);
			}
		}

		public void AddKey(Keyframe key){
			int i = keys.FindIndex(k => k.time > key.time);
			keys.Insert(i < 0 ? keys.Count : i, key);
		}

		// Linear between the keys, and clamped to the first and the last.
		public float Evaluate(float time){
			if(keys.Count == 0){
				return 0f;
			}
			if(time <= keys[0].time){
				return keys[0].value;
			}
			for(int i = 1; i < keys.Count; i++){
				Keyframe a = keys[i - 1];
				Keyframe b = keys[i];
				if(time <= b.time){
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Count - 1].value;
		}
	}
}
