// Stand-in for DOTween (DG.Tweening), only what MainUIManager uses: DOTween.Sequence(), Sequence.Append/Play,
// Text.DOText, SetLoops with LoopType.Yoyo, ScrambleMode.None. Tweens advance in a hidden, kept object's Update
// with Time.deltaTime, so they follow the frame loop and the time scale.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    // Yoyo keeps DOTween's value, 1; a tween left at the default, 0, plays every loop forward.
    public enum LoopType { Yoyo = 1 }

    public enum ScrambleMode { None }

    public abstract class Tween
    {
        internal int loops = 1;
        internal LoopType loopType;
        internal float elapsed;

        internal abstract float Duration { get; }

        internal float FullDuration => Duration * loops;

        internal abstract bool TargetGone { get; }

        // Applies the state at `time` seconds since start, loops included.
        internal void Goto(float time)
        {
            if (Duration <= 0f)
            {
                Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                return;
            }
            int loop = time >= FullDuration ? loops - 1 : (int)(time / Duration);
            float p = time >= FullDuration ? 1f : (time - loop * Duration) / Duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                p = 1f - p;
            Apply(p);
        }

        internal abstract void Apply(float progress);
    }

    public class Tweener : Tween
    {
        private readonly Text target;
        private readonly string endValue;
        private readonly float duration;
        private string startValue;

        internal Tweener(Text target, string endValue, float duration)
        {
            this.target = target;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override float Duration => duration;

        internal override bool TargetGone => target == null;

        internal override void Apply(float progress)
        {
            if (startValue == null)
                startValue = target.text ?? "";
            int shown = (int)System.Math.Round(endValue.Length * progress);
            string rest = startValue.Length > shown ? startValue.Substring(shown) : "";
            target.text = endValue.Substring(0, shown) + rest;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();

        internal override float Duration
        {
            get
            {
                float sum = 0f;
                foreach (Tween t in items)
                    sum += t.FullDuration;
                return sum;
            }
        }

        internal override bool TargetGone => items.Exists(t => t.TargetGone);

        public Sequence Append(Tween t)
        {
            TweenRunner.Get().Remove(t);
            items.Add(t);
            return this;
        }

        internal override void Apply(float progress)
        {
            float time = progress * Duration;
            float start = 0f;
            foreach (Tween t in items)
            {
                if (time < start)
                    break;
                t.Goto(System.Math.Min(time - start, t.FullDuration));
                start += t.FullDuration;
            }
        }

        public Sequence Play()
        {
            TweenRunner.Get().Add(this);
            return this;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            TweenRunner.Get().Add(s);
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled,
            ScrambleMode scrambleMode, string scrambleChars)
        {
            // The richTextEnabled, scrambleMode and scrambleChars arguments are ignored, so the
            // end text is revealed plainly over the old text. DOTween's DOText also parses
            // rich-text tags when asked and can scramble the part not yet revealed.
            Tweener t = new Tweener(target, endValue, duration);
            TweenRunner.Get().Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            // A loops value of -1, which DOTween treats as infinite, is stored as it is, so
            // FullDuration goes negative and the runner applies the end state and drops the tween
            // on its first frame.
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    internal sealed class TweenRunner : MonoBehaviour
    {
        private static TweenRunner runner;
        private readonly List<Tween> playing = new List<Tween>();

        internal static TweenRunner Get()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            return runner;
        }

        internal void Add(Tween t)
        {
            if (!playing.Contains(t))
                playing.Add(t);
        }

        internal void Remove(Tween t)
        {
            playing.Remove(t);
        }

        private void Update()
        {
            foreach (Tween t in playing.ToArray())
            {
                if (t.TargetGone)
                {
                    playing.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                t.Goto(t.elapsed);
                if (t.elapsed >= t.FullDuration)
                    playing.Remove(t);
            }
        }
    }
}
