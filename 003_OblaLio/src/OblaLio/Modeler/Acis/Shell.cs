using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using static global::Module1;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The wrapper of a kernel SHELL, one per entity key, as Face and Edge wrap theirs.
/// </summary>
internal partial class Shell : IShell
{
    private static WeakDictionary<int, Shell> m_shellTable = new WeakDictionary<int, Shell>(CompactionPolicy.All, 100);

    private unsafe SHELL* m_acisShell;
    private int m_key;

    private unsafe Shell(SHELL* acisShell, int key)
    {
        m_acisShell = acisShell;
        m_key = key;
    }

    public unsafe SHELL* GetAcisShell()
    {
        if (m_acisShell == null)
            m_acisShell = (SHELL*)GetAcisPtrFromKey(m_key);
        return m_acisShell;
    }

    public static unsafe Shell GetShell(SHELL* acisShell, int key)
    {
        lock (m_shellTable)
        {
            Shell shell;
            if (!m_shellTable.TryGetValue(key, out shell))
            {
                shell = new Shell(acisShell, key);
                m_shellTable[key] = shell;
            }
            return shell;
        }
    }

    public static unsafe Shell GetShell(SHELL* acisShell)
    {
        if (acisShell == null)
            return null;
        return GetShell(acisShell, GetKeyFromEntity((ENTITY*)acisShell));
    }

    public virtual Key<IShell> Key
    {
        get { return new Key<IShell>(m_key, ModelerImplementation.Acis); }
    }

    public virtual unsafe ICollection<IFace> Faces
    {
        get
        {
            var faces = new List<IFace>();
            for (FACE* face = shell_faces(GetAcisShell()); face != null; face = face_parts(face, PAT_NEXT_TYPE.PAT_NEXT_ALL))
                faces.Add(global::Face.GetFace(face));
            return faces;
        }
    }

    public virtual unsafe bool IsDeleted
    {
        get { return GetAcisPtrFromKey(m_key) == null; }
    }

    public virtual string DebugToString()
    {
        return AcisModeler.PrintEntity(this);
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    /// <summary>
    /// The first shell of its lump is its outer shell, the others are inner (void) shells; a shell of no lump is
    /// open.
    /// </summary>
    unsafe ShellType IShell.Type
    {
        get
        {
            SHELL* shell = GetAcisShell();
            LUMP* lump = shell == null ? null : global::Module1.abyh(shell);
            if (lump == null)
                return ShellType.Open;
            return lump_shells(lump) == shell ? ShellType.Outer : ShellType.Inner;
        }
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    /// <summary>
    /// The body of the shell's lump.
    /// </summary>
    unsafe IBody ITopology.Body
    {
        get
        {
            LUMP* lump = global::Module1.abyh(GetAcisShell());
            return lump == null ? null : Body.GetBody(global::Module1.abmj(lump));
        }
    }

    Key<ITopology> ITopology.Key
    {
        get { return new Key<ITopology>(m_key, ModelerImplementation.Acis); }
    }

    IModel ITopology.Model
    {
        get { return default; }
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        return default;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        extremePoint = default;
        return false;
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        extremePoint = default;
        return false;
    }

    Box IBounded.GetBoundingBox(Matrix trans)
    {
        return default;
    }

    void IDebugToString.DebugWrite()
    {
        Debug.WriteLine(DebugToString());
    }
    #endregion
}
}
