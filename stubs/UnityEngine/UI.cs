// Stand-in for the engine's UI package (UnityEngine.UI): Text, Image, Button and ToggleGroup hold
// their values; Image.CrossFadeAlpha moves its alpha over the duration in game time.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        float m_fadeFrom = 1f, m_fadeTo = 1f, m_fadeDuration;
        double m_fadeStart;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1f;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            m_fadeFrom = canvasAlpha;
            m_fadeTo = alpha;
            m_fadeStart = Time.time;
            m_fadeDuration = duration;
        }

        /// <summary>The alpha that CrossFadeAlpha has reached by now.</summary>
        public float canvasAlpha
        {
            get
            {
                if (m_fadeDuration <= 0 || Time.time >= m_fadeStart + m_fadeDuration) return m_fadeTo;
                return m_fadeFrom + (m_fadeTo - m_fadeFrom) * (float)((Time.time - m_fadeStart) / m_fadeDuration);
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class ToggleGroup : Behaviour { }
}
