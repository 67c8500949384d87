// Small working replacement of DOTween: linear tweens of x, run by the engine's frames.
using System.Collections;
using UnityEngine;

namespace DG.Tweening {
	public static class ShortcutExtensions {
		// The engine stand-in keeps positions flat.
		public static void DOMoveX(this Transform t, float to, float duration) => DOLocalMoveX(t, to, duration);
		public static void DOLocalMoveX(this Transform t, float to, float duration) => Engine.Run(t, Move(t, to, duration));
		public static void DOKill(this Transform t) => Engine.Stop(t);

		static IEnumerator Move(Transform t, float to, float duration) {
			float from = t.localPosition.x, start = Time.time;
			while (Time.time < start + duration) {
				t.localPosition.x = from + (to - from) * (Time.time - start) / duration;
				yield return null;
			}
			t.localPosition.x = to;
		}
	}
}
