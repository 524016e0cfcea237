/*
 * An immutable three-coordinate position. Its text form is "(X, Y, Z)", with each number formatted
 * in the current culture.
 */
namespace Talrovel.Core.Upw
{
    public class UpwPosition
    {
        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public UpwPosition(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", this.X, this.Y, this.Z);
        }
    }
}
