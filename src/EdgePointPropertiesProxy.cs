/*
 * Shows read-only debug properties for selected edge points: the point, the precision and
 * precision flag of the vertex it sits on, and that vertex's text. The static GetVertex matches a
 * point to its edge's start or end vertex by distance within that vertex's own precision. Three
 * getters build on it, and each passes a per-point lambda to GetCommonValueInLiveTargets.
 * CreateRefreshedCopy rebuilds the proxy over the targets that are still live and returns null
 * when none are left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
  public class EdgePointPropertiesProxy : MultiObjectProxy<IEdgePoint>
  {
    public EdgePointPropertiesProxy(ICollection<IEdgePoint> list, bool modifiesDocument) :
      base(list, modifiesDocument, true, false)
    {
    }

    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      ICollection<IEdgePoint> liveObjects = GetLiveTargets();
      if (liveObjects.Count == 0)
        return null;
      return new EdgePointPropertiesProxy(liveObjects, ModifiesDocument);
    }

    protected override void AddDebugProperties()
    {
      base.AddDebugProperties();
      // Records where the base debug properties end, so the loop below marks only the four
      // properties added here as read-only.
      int start = Properties.Count;
      Properties.Add(new PropertyData("Point", DebugResources.EdgePointPoint, typeof(Point3D), DebugResources.DebugGroup, Resources.EmptyHelp,
          GetPoint(), null, new GetterDelegate(GetPoint), null, null));
      Properties.Add(new PropertyData("Precision", DebugResources.EdgePointPrecision, typeof(double), DebugResources.DebugGroup, Resources.EmptyHelp,
          GetPrecision(), null, new GetterDelegate(GetPrecision), null, null));
      Properties.Add(new PropertyData("Has Precision", DebugResources.HasPrecision, typeof(bool), DebugResources.DebugGroup, Resources.EmptyHelp,
          null, typeof(BooleanConverter), GetHasPrecision(), null, new GetterDelegate(GetHasPrecision), null, false, null));
      Properties.Add(new PropertyData("Modeler Vertex", DebugResources.ModelerVertex, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp,
          GetVertex(), null, new GetterDelegate(GetVertex), null, null));
      for (int i = start; i < Properties.Count; i++)
        DynamicPropertyList.AddPropertyAttribute(Properties[i], ReadOnlyAttribute.Yes);
    }

    private object GetPoint()
    {
      return GetCommonValueInLiveTargets(delegate(IEdgePoint edgePoint)
      {
        return edgePoint.Point;
      });
    }

    /// <summary>
    /// The start vertex is tested first, so a point within tolerance of both ends of a very short
    /// edge maps to the start. Returns null for a null point, a parent with no modeler edge, or a
    /// point near neither end.
    /// </summary>
    private static IVertex GetVertex(IEdgePoint edgePoint)
    {
      if (edgePoint is null) return null;
      Point3D location = edgePoint.Point;
      IEdge edge = edgePoint.Parent.ModelerEdge;
      if (edge is null) return null;
      if (location.IsInVicinity(edge.StartVertexPoint, edge.Start.Precision))
        return edge.Start;
      if (location.IsInVicinity(edge.EndVertexPoint, edge.End.Precision))
        return edge.End;
      return null;
    }

    private object GetVertex()
    {
      return GetCommonValueInLiveTargets(delegate(IEdgePoint edgePoint)
      {
        try
        {
          IVertex vertex = GetVertex(edgePoint);
          return vertex != null ? vertex.ToString() : null;
        }
        catch (Exception e)
        {
          // The exception text becomes the shown value, so a failed lookup does not fail the
          // property read.
          return e.Message;
        }
      }
      );
    }

    private object GetHasPrecision()
    {
      return GetCommonValueInLiveTargets(delegate(IEdgePoint edgePoint)
      {
        try
        {
          IVertex vertex = GetVertex(edgePoint);
          return vertex != null ? (bool?)vertex.HasPrecision : null;
        }
        catch (Exception)
        {
          // A failed lookup shows as no value rather than as false.
          return null;
        }
      }
      );
    }


    private object GetPrecision()
    {
      return GetCommonValueInLiveTargets(delegate(IEdgePoint edgePoint)
      {
        try
        {
          IVertex vertex = GetVertex(edgePoint);
          // A point on no vertex falls back to the edge's own precision, and -1 below marks a
          // failed lookup.
          return vertex != null ? vertex.Precision : edgePoint.Parent.ModelerEdge.Precision;
        }
        catch (Exception)
        {
          return -1d;
        }
      }
      );
    }
  }
}
