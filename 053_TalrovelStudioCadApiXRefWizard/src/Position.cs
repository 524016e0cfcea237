/*
 * One arranged drawing's computed insertion point together with the metres-per-unit factor it was
 * laid out with.
 */
namespace Talrovel.Studio.CadApi.XRefWizard
{
    using System.Windows;

    using Core.CadApi;

    using VectorDraw.Professional.vdObjects;

    internal struct Position
    {
        public Teigha.Geometry.Point3d InsertionPoint;

        public double MeterPerMeasuringUnit;
    }
}
