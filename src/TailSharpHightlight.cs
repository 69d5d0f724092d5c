/*
 * Holds one highlight rule, a phrase and its background colour. ToString returns the phrase, which
 * TailSharpFile sorts by length.
 */
using System.Drawing;

namespace TailSharp
{
    class TailSharpHightlight
    {
        private Color   m_Color;
        private string  m_sPhrase;

        public TailSharpHightlight(string phrase, Color clr)
        {
            m_sPhrase = phrase;
            m_Color = clr;
        }

        public string GetPhrase() {
            return m_sPhrase;
        }

        public Color GetColor() {
            return m_Color;
        }

        public override string ToString()
        {
            return m_sPhrase;
        }
    }
}
