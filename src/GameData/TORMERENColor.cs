/*
 * A colour value with red, green, blue and alpha components, saved as XML. Two colours are equal
 * when all four components are equal, and == and != compare that way.
 */
using System;

namespace EvriNor.GameData
{
    [Serializable]
    public class TORMERENColor
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public TORMERENColor()
        {
        }

        public TORMERENColor(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public override bool Equals(object obj)
        {
            TORMERENColor color = obj as TORMERENColor;
            return color != null && R == color.R && G == color.G && B == color.B && A == color.A;
        }

        public override int GetHashCode()
        {
            return R.GetHashCode() ^ (G.GetHashCode() << 8) ^ (B.GetHashCode() << 16) ^ (A.GetHashCode() << 24);
        }

        public static bool operator ==(TORMERENColor color1, TORMERENColor color2)
        {
            if (ReferenceEquals(color1, null))
            {
                return ReferenceEquals(color2, null);
            }
            return color1.Equals(color2);
        }

        public static bool operator !=(TORMERENColor color1, TORMERENColor color2)
        {
            return !(color1 == color2);
        }
    }
}
