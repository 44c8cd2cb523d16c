// Stand-in for DOTween (DG.Tweening), the tweening plug-in: only what src/ calls.
// Tweens run on the frame loop's time (the engine calls DOTween.Tick once per frame), with linear easing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);

	public enum RotateMode { Fast }
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }

	public abstract class Tween
	{
		internal float delay, duration, elapsed;
		internal int loops = 1, loopsDone;
		internal bool relative, started, done, killed, nested;
		internal TweenCallback onStart, onComplete;

		internal Tween() { DOTween.pending.Add(this); }

		internal void KillTween()
		{
			killed = true;
			OnKill();
		}

		internal virtual void OnKill() { }
		internal virtual bool TargetGone => false;
		// Called once, when the tween first starts after its delay.
		internal abstract void Setup();
		// Sets the state at `time` (0..duration) of the current loop.
		internal abstract void ApplyTime(float time);
		// Back to the start state, ready to play again (used when a sequence loops).
		internal abstract void Rewind();
		internal virtual void LoopEnd() { }

		// `t`: time since the tween was started, delay included.
		internal void Goto(float t)
		{
			if (killed || done) return;
			if (TargetGone) { killed = true; return; }
			if (t < delay) return;
			if (!started)
			{
				started = true;
				Setup();
				DOTween.Fire(onStart);
				if (killed) return;
			}
			if (duration <= 0)
			{
				ApplyTime(0);
				Finish();
				return;
			}
			float body = t - delay;
			int full = (int)(body / duration);
			if (loops >= 0 && full > loops) full = loops;
			while (loopsDone < full)
			{
				ApplyTime(duration);
				if (killed) return;
				loopsDone++;
				if (loops >= 0 && loopsDone >= loops) { Finish(); return; }
				LoopEnd();
				if (killed) return;
			}
			ApplyTime(body - loopsDone * duration);
		}

		void Finish()
		{
			if (killed) return;
			done = true;
			DOTween.Fire(onComplete);
		}
	}

	public class Tweener : Tween
	{
		readonly Component target;
		readonly Func<bool, Action<float>> begin;
		Action<float> apply;

		// `begin(relative)` reads the start values and returns the setter for progress 0..1.
		internal Tweener(Component target, float duration, Func<bool, Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
		}

		// A tween on a destroyed object is killed silently, as DOTween's safe mode does.
		internal override bool TargetGone => (object)target != null && target == null;

		internal override void Setup()
		{
			if (apply == null) apply = begin(relative);
		}

		internal override void ApplyTime(float time) => apply(duration > 0 ? Math.Min(time / duration, 1f) : 1f);

		internal override void Rewind()
		{
			if (started && apply != null && !TargetGone) apply(0f);
			started = done = false;
			loopsDone = 0;
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();
		readonly List<float> at = new List<float>();
		float lastAt;

		internal Sequence() { }

		public Sequence Append(Tween t) => Add(t, duration);

		// Runs alongside the previous appended (or joined) item.
		public Sequence Join(Tween t) => Add(t, lastAt);

		Sequence Add(Tween t, float start)
		{
			t.nested = true;
			if (t.loops < 0) t.loops = 1;
			items.Add(t);
			at.Add(start);
			lastAt = start;
			duration = Math.Max(duration, start + t.delay + t.duration * t.loops);
			return this;
		}

		internal override void OnKill()
		{
			foreach (Tween t in items) t.KillTween();
		}

		internal override void Setup() { }

		internal override void ApplyTime(float time)
		{
			for (int i = 0; i < items.Count && !killed; i++) items[i].Goto(time - at[i]);
		}

		internal override void LoopEnd()
		{
			for (int i = items.Count - 1; i >= 0; i--) items[i].Rewind();
		}

		internal override void Rewind()
		{
			LoopEnd();
			started = done = false;
			loopsDone = 0;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> pending = new List<Tween>();
		static readonly List<Tween> active = new List<Tween>();

		public static Sequence Sequence() => new Sequence();

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
			=> new Tweener(null, duration, rel => { Color a = getter(); return p => setter(Color.Lerp(a, endValue, p)); });

		// Called by the engine's Reset: drops every tween.
		internal static void Reset()
		{
			foreach (Tween t in active) t.KillTween();
			foreach (Tween t in pending) t.KillTween();
			active.Clear();
			pending.Clear();
		}

		// Called by the engine once per frame. Tweens created during a tick start on the next one.
		internal static void Tick(float deltaTime)
		{
			foreach (Tween t in pending)
				if (!t.nested && !t.killed) active.Add(t);
			pending.Clear();
			foreach (Tween t in active.ToArray())
			{
				if (t.killed || t.done || t.nested) continue;
				t.elapsed += deltaTime;
				try { t.Goto(t.elapsed); }
				catch (Exception e)
				{
					EngineLoop.LogError("DOTween: tween stopped by " + e);
					t.KillTween();
				}
			}
			active.RemoveAll(t => t.killed || t.done || t.nested);
		}

		// A callback that throws is reported and does not stop the other tweens.
		internal static void Fire(TweenCallback cb)
		{
			if (cb == null) return;
			try { cb(); }
			catch (Exception e) { EngineLoop.LogError("DOTween: callback failed: " + e); }
		}
	}

	public static class TweenExtensions
	{
		/// <summary>An extension, so a tween not yet made (null) is passed over, as DOTween does.</summary>
		public static void Kill(this Tween t)
		{
			t?.KillTween();
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	// Transform tweens work on local values; snapping is ignored (src/ always passes false).
	public static class ShortcutExtensions
	{
		static Tweener Vec(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
			=> new Tweener(t, duration, rel => { Vector3 a = get(), b = rel ? a + end : end; return p => set(p >= 1f ? b : Vector3.Lerp(a, b, p)); });

		// Moves one axis (0 x, 1 y) of localPosition, leaving the others as they are.
		static Tweener Axis(Transform t, int axis, float end, float duration)
			=> new Tweener(t, duration, rel =>
			{
				float a = axis == 0 ? t.localPosition.x : t.localPosition.y, b = rel ? a + end : end;
				return p =>
				{
					Vector3 v = t.localPosition;
					float x = p >= 1f ? b : a + (b - a) * p;
					t.localPosition = axis == 0 ? new Vector3(x, v.y, v.z) : new Vector3(v.x, x, v.z);
				};
			});

		public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
			=> Vec(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);

		public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, 0, endValue, duration);

		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, 1, endValue, duration);

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
			=> Vec(t, duration, () => t.localScale, v => t.localScale = v, endValue);

		// Rotations turn each euler axis the short way round; the stand-in has local rotations only.
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(t, endValue, duration);

		public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(t, endValue, duration);

		static Tweener Rot(Transform t, Vector3 end, float duration)
			=> new Tweener(t, duration, rel =>
			{
				Vector3 a = t.localRotation.eulerAngles;
				Vector3 d = new Vector3(Short(end.x - a.x), Short(end.y - a.y), Short(end.z - a.z));
				return p => t.localRotation = Quaternion.Euler(p >= 1f ? end : a + d * p);
			});

		static float Short(float deg)
		{
			deg %= 360f;
			if (deg > 180f) deg -= 360f;
			if (deg < -180f) deg += 360f;
			return deg;
		}

		// Punches swing around the start value and end on it; elasticity scales the back swings.
		static Func<float, float> Punch(int vibrato, float elasticity) => p =>
		{
			if (p >= 1f) return 0f;
			float s = (float)Math.Sin(p * Math.PI * 2 * Math.Max(vibrato, 1)) * (1f - p);
			return s < 0 ? s * elasticity : s;
		};

		public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			Func<float, float> f = Punch(vibrato, elasticity);
			return new Tweener(t, duration, rel => { Vector3 a = t.localScale; return p => t.localScale = a + punch * f(p); });
		}

		public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			Func<float, float> f = Punch(vibrato, elasticity);
			return new Tweener(t, duration, rel => { Vector3 a = t.localPosition; return p => t.localPosition = a + punch * f(p); });
		}

		// Shakes in x/y, one swing per vibration in a spread of directions, and ends on the start position.
		public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
			=> new Tweener(t, duration, rel =>
			{
				Vector3 a = t.localPosition;
				int n = Math.Max(vibrato, 1);
				return p =>
				{
					if (p >= 1f) { t.localPosition = a; return; }
					int k = (int)(p * n);
					double angle = k * 2.39996, swing = Math.Sin((p * n - k) * Math.PI) * strength * (fadeOut ? 1f - p : 1f);
					t.localPosition = a + new Vector3((float)(Math.Cos(angle) * swing), (float)(Math.Sin(angle) * swing), 0f);
				};
			});

		// Visits the points in order from the start position, straight between them at constant speed.
		public static Tweener DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
			=> new Tweener(t, duration, rel =>
			{
				var pts = new List<Vector3> { t.localPosition };
				pts.AddRange(path);
				var len = new float[pts.Count];
				for (int i = 1; i < pts.Count; i++)
				{
					Vector3 d = pts[i] - pts[i - 1];
					len[i] = len[i - 1] + (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
				}
				float total = len[pts.Count - 1];
				return p =>
				{
					if (p >= 1f || total <= 0f) { t.localPosition = pts[pts.Count - 1]; return; }
					float s = p * total;
					int i = 1;
					while (i < pts.Count - 1 && len[i] < s) i++;
					float seg = len[i] - len[i - 1];
					t.localPosition = Vector3.Lerp(pts[i - 1], pts[i], seg > 0f ? (s - len[i - 1]) / seg : 1f);
				};
			});
	}
}
