namespace AlroRia.Chart.UI
{
    /// <summary>
    /// The box a 3-D element fills: X runs along the categories of a column chart, Y along its
    /// values, Z along the depth.
    /// </summary>
    internal struct Bounds3D
    {
        public Bounds X { get; set; }
        public Bounds Y { get; set; }
        public Bounds Z { get; set; }

        public static Bounds3D Create(Bounds x, Bounds y, Bounds z)
        {
            return new Bounds3D { X = x, Y = y, Z = z };
        }
    }
}
