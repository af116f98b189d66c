/*
 * Integer 3D vectors and boxes for the vector map. Vector3 holds X, Y and Z; Vector3<T> attaches
 * an element to one; VectorMapElement fixes that element to StructureElement. Vector3Size pairs a
 * Position vector with a Size vector, and Vector3Size<T> attaches an element, as in the
 * Vector3Size<IMeasurable> that Rail's measurement returns. Only the Vector3 family carries
 * data-contract attributes.
 */
using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types.Structure.VectorMap
{
    [System.Diagnostics.DebuggerDisplay("{X}x{Y}x{Z} {Element}")]
    [DataContract]
    public class Vector3<T> : Vector3
    {
        public Vector3()
        {
        }

        /// <summary>
        /// Chains to the four-argument constructor, which already sets Element, so this gives the
        /// origin vector with e attached.
        /// </summary>
        public Vector3(T e)
            : this(e, 0, 0, 0)
        {
            this.Element = e;
        }

        public Vector3(T e, Vector3 v)
            : base(v)
        {
            this.Element = e;
        }

        public Vector3(T e, Vector3<T> v)
            : base(v)
        {
            this.Element = e;
        }

        /// <summary>
        /// Sets all three components to s.
        /// </summary>
        public Vector3(T e, int s)
            : base(s)
        {
            this.Element = e;
        }

        public Vector3(T e, int x, int y, int z)
            : base(x, y, z)
        {
            this.Element = e;
        }

        [DataMember]
        public T Element { get; set; }
    }

    [System.Diagnostics.DebuggerDisplay("{X}x{Y}x{Z}")]
    [DataContract]
    public class Vector3
    {
        /// <summary>
        /// One shared instance; its components are settable, so writing to Zero changes it for
        /// every reader.
        /// </summary>
        public static Vector3 Zero = new(0);

        public Vector3()
            : this(0)
        {
        }

        public Vector3(int s)
            : this(s, s, s)
        {
        }

        /// <summary>
        /// Copies the three components into a new instance.
        /// </summary>
        public Vector3(Vector3 v)
            : this(v.X, v.Y, v.Z)
        {
        }

        public Vector3(int x, int y, int z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        [DataMember]
        public virtual int X { get; set; }

        [DataMember]
        public virtual int Y { get; set; }

        [DataMember]
        public virtual int Z { get; set; }
    }

    [System.Diagnostics.DebuggerDisplay("{X}x{Y}x{Z} {Element}")]
    [DataContract]
    public class VectorMapElement : Vector3<StructureElement>
    {
        public VectorMapElement(StructureElement e, int x, int y, int z)
            : base(e, x, y, z)
        {
        }

        /// <summary>
        /// Parameterless form leaves Element null and chains down to coordinates (0,0,0).
        /// </summary>
        public VectorMapElement()
        {
        }
    }

    [System.Diagnostics.DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z} {Element}")]
    public class Vector3Size<T> : Vector3Size
    {
        public Vector3Size()
        {
        }

        /// <summary>
        /// Leaves Position and Size null; only the three-argument form sets them.
        /// </summary>
        public Vector3Size(T e)
        {
            this.Element = e;
        }

        public Vector3Size(T e, Vector3 p, Vector3 s)
            : base(p, s)
        {
            Element = e;
        }

        public T Element { get; set; }
    }

    [System.Diagnostics.DebuggerDisplay("{Position.X}x{Position.Y}x{Position.Z} => {Size.X}x{Size.Y}x{Size.Z}")]
    public class Vector3Size
    {
        public Vector3Size()
        {
        }

        /// <summary>
        /// Stores the given vectors by reference, so later changes to p or s show through here.
        /// </summary>
        public Vector3Size(Vector3 p, Vector3 s)
        {
            this.Position = p;
            this.Size = s;
        }

        public virtual Vector3 Position { get; set; }

        public virtual Vector3 Size { get; set; }
    }
}
