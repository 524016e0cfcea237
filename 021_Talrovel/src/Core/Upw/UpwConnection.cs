/*
 * Holds a connection's id, position and geodetic height. A height of 0.0 is left out of both the
 * text form and the saved XML.
 */
namespace Talrovel.Core.Upw
{
    public class UpwConnection
    {
        public UpwPosition Position { get; }

        public string Id { get; }

        public double Geoheight { get; }

        public UpwConnection(string id, UpwPosition position, double geoheight = 0.0)
        {
            this.Id = id;
            this.Position = position;
            this.Geoheight = geoheight;
        }

        public override string ToString()
        {
            // For example, id "A" and height 12.5 give "A - ", then the position text, then " -
            // (Height 12.5)", with the number formatted in the current culture.
            string result = this.Position.ToString();
            if (!string.IsNullOrEmpty(this.Id))
            {
                result = this.Id + " - " + result;
            }
            if (this.Geoheight != 0.0)
            {
                result += string.Format(" - (Height {0})", this.Geoheight);
            }
            return result;
        }
    }
}
