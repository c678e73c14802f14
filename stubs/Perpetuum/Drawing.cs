// Stand-in for PerpetuumSoft.Framework.Drawing (not available here): a 2-D vector with unit conversion. See README.
using System;

namespace PerpetuumSoft.Framework.Drawing
{
    /// <summary>Length units; InternalUnit is the document unit, 1/300 inch.</summary>
    public enum Unit
    {
        InternalUnit,
        Centimeter
    }

    public struct Vector
    {
        public Vector(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public Vector ConvertUnits(Unit from, Unit to)
        {
            double k = PerInch(to) / PerInch(from);
            return new Vector(X * k, Y * k);
        }

        private static double PerInch(Unit u)
        {
            switch (u)
            {
                case Unit.Centimeter: return 2.54;
                case Unit.InternalUnit: return 300;
                default: throw new ArgumentOutOfRangeException(nameof(u));
            }
        }

        public override string ToString() => X + ", " + Y;
    }
}
