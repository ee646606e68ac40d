/*
 * Shows one or more datums in a multi-object property view: the plane as text, plus fill, outline,
 * clip-face colour and, when not in legacy mode, cover-curves entries. Each getter reads or
 * formats a value per live target and passes it to GetCommonValueInLiveTargets, while the setters
 * loop over Targets. Appearance choices are kept as datum plane graphics attributes through
 * AppearanceHelper, and a getter reports a value from the state flags on those attributes.
 * CreateRefreshedCopy rebuilds the proxy over the targets that are still live.
 */
using System;
using System.Drawing;

using OblaLio.UserInterface;
using OblaLio.UndoRedo;
using OblaLio.UICommands;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
  public class DatumPlanePropertiesProxy : MultiObjectProxy<IDatum>
  {
    public DatumPlanePropertiesProxy(System.Collections.Generic.ICollection<IDatum> datumPlanes, bool modifiesDocument)
      : base(datumPlanes, modifiesDocument, true, false)
    {
      Properties.Add(new PropertyData("Plane", Resources.Plane, typeof(Plane),
        Resources.MiscGroup, Resources.EmptyHelp, GetPlane(), null, GetPlane));

      Properties.Add(new PropertyData("Fill", Resources.DatumFill,
        typeof(DatumPlaneGraphicsFill),
        Resources.AppearanceGroup, Resources.EmptyHelp,
        null as Type, typeof(DatumPlaneGraphicsFillConverter),
        GetFill(), new SetterDelegate(SetFill), new GetterDelegate(GetFill), null, false,
        Resources.ChangeColor));

      Properties.Add(new PropertyData("Outline", Resources.DatumOutline,
        typeof(DatumPlaneGraphicsOutline),
        Resources.AppearanceGroup, Resources.EmptyHelp,
        null as Type, typeof(DatumPlaneGraphicsOutlineConverter),
        GetOutline(), new SetterDelegate(SetOutline), new GetterDelegate(GetOutline), null, false,
        Resources.ChangeColor));

      Properties.Add(new PropertyData("ClipFaceColor", Resources.DatumClipFace, typeof(System.Drawing.Color),
        Resources.AppearanceGroup, Resources.EmptyHelp, null as Type, null as Type,
        GetClipFaceColor(), new SetterDelegate(SetClipFaceColor), new GetterDelegate(GetClipFaceColor), null, false,
        Resources.ChangeColor));

      // CoverCurves is registered only when LegacyBehavior.IsLegacy returns false for this version
      // argument.
      if (!LegacyBehavior.IsLegacy(1.32))
      {
     
          Properties.Add(new PropertyData("CoverCurves", Resources.DatumCoverCurves, typeof(System.Boolean),
            Resources.AppearanceGroup, Resources.EmptyHelp, null as Type, null as Type,
            GetCoverCurves(), new SetterDelegate(SetCoverCurves), new GetterDelegate(GetCoverCurves), null, false,
            Resources.DatumChangeCoverCurves));
      }

      Sort();
    }

    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      System.Collections.Generic.ICollection<IDatum> liveTargets = GetLiveTargets();

      // If every target is gone, null is returned rather than an empty proxy.
      if (liveTargets.Count == 0)
        return null;

      return new DatumPlanePropertiesProxy(liveTargets, ModifiesDocument);
    }

    protected override void AddDebugProperties()
    {
      base.AddDebugProperties();

      // Adds the datum type to the debug group, after the base class has added its own debug
      // properties.
      Properties.Add(new PropertyData("Type", DebugResources.Type, typeof(DatumType),
        DebugResources.DebugGroup, Resources.EmptyHelp,
        GetDatumType(), null, GetDatumType));
    }

    private object GetPlane()
    {
      return GetCommonValueInLiveTargets(
          delegate(IDatum datumPlane)
          {
            // The origin uses a local copy of the units, and each axis direction is written with
            // the "0.#####" format string.
            var commonValue = Point3DFormat.FormatPoint3DOrDirection(datumPlane.Plane.Origin.X, datumPlane.Plane.Origin.Y, datumPlane.Plane.Origin.Z, Units.CreateLocalCopy());
            return string.Format("Datum Plane: Origin = {0}, DirX = {1}, DirY = {2}, DirZ = {3}", commonValue, datumPlane.Plane.DirX.ToString("0.#####"), datumPlane.Plane.DirY.ToString("0.#####"), datumPlane.Plane.DirZ.ToString("0.#####"));          });
    }

    private object GetFill()
    {
      return GetCommonValueInLiveTargets(
        delegate(IDatum datumPlane)
        {
          DatumPlaneGraphicsAttribute attribute;
          // An attribute that has its fill flag set reads as NoFill. No attribute, or one without
          // that flag, reads as Automatic, which matches what SetFill writes.
          return (AppearanceHelper.GetDatumPlaneAttribute(datumPlane, out attribute) &&
                  attribute.IsFillColorSet)
                   ? DatumPlaneGraphicsFill.NoFill
                   : DatumPlaneGraphicsFill.Automatic;
        });
    }


    private void SetFill(object value)
    {
      // NoFill stores the FillColorSet state with empty colour values on each target, and
      // Automatic removes that state, so GetFill reads the choice back from the flag alone.
      if ((DatumPlaneGraphicsFill)value == DatumPlaneGraphicsFill.NoFill)
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.SetDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.FillColorSet,
            ColorValue.Empty, ColorValue.Empty, ColorValue.Empty);
        }
      }
      else // automatic
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.RemoveDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.FillColorSet);
        }
      }
    }

    private object GetOutline()
    {
      return GetCommonValueInLiveTargets(
        delegate(IDatum datumPlane)
        {
          DatumPlaneGraphicsAttribute attribute;
          // Same scheme as GetFill: a set outline flag reads as NoOutline, and anything else reads
          // as Automatic.
          return (AppearanceHelper.GetDatumPlaneAttribute(datumPlane, out attribute) &&
                  attribute.IsOutlineColorSet)
                   ? DatumPlaneGraphicsOutline.NoOutline
                   : DatumPlaneGraphicsOutline.Automatic;
        });
    }

    private void SetOutline(object value)
    {
      // Same as SetFill but with the OutlineColorSet state: NoOutline stores the state with empty
      // colours, and Automatic removes it.
      if ((DatumPlaneGraphicsOutline)value == DatumPlaneGraphicsOutline.NoOutline)
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.SetDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.OutlineColorSet,
            ColorValue.Empty, ColorValue.Empty, ColorValue.Empty);
        }
      }
      else // automatic
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.RemoveDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.OutlineColorSet);
        }
      }
    }

    private object GetClipFaceColor()
    {
      return GetCommonValueInLiveTargets(
        delegate(IDatum datumPlane)
        {
          DatumPlaneGraphicsAttribute attribute;
          // The stored clip-face colour is returned only when its flag is set. Otherwise the
          // result is Color.Empty, which SetClipFaceColor treats as a request to remove the
          // colour.
          return
            (AppearanceHelper.GetDatumPlaneAttribute(datumPlane, out attribute) && attribute.IsClipFaceColorSet)
              ? attribute.ClipFaceColor.Color
              : Color.Empty;
        });
    }

    private void SetClipFaceColor(object value)
    {
      Color colorValue = (Color)value;
      // A non-empty colour goes into the third colour slot together with the ClipFaceColorSet
      // state. Color.Empty removes that state from every target instead.
      if (!colorValue.IsEmpty)
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.SetDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.ClipFaceColorSet,
            ColorValue.Empty, ColorValue.Empty, ColorValue.FromColor(colorValue));
        }
      }
      else
      {
        foreach (IDatum datumPlane in Targets)
        {
          AppearanceHelper.RemoveDatumPlaneAttribute(datumPlane, DatumPlaneGraphicsAttribute.State.ClipFaceColorSet);
        }
      }
    }

    private object GetDatumType()
    {
      return GetCommonValueInLiveTargets(delegate(IDatum datumPlane)
        {
          return datumPlane.Type;
        });
    }

    private object GetCoverCurves()
    {
      return GetCommonValueInLiveTargets(delegate(IDatum datum)
        {
          // A datum that has curves always reads true, whatever its CoverCurves flag says.
          return DatumHelper.HasCurves(datum) || datum.CoverCurves;
        });
    }

    private void SetCoverCurves(object value)
    {
      bool newValue = (bool)value;
      foreach (IDatum datum in Targets)
      {
        // Only plane datums without curves are changed. For example, setting false on a plane with
        // curves leaves it as it was, and GetCoverCurves still reports true for it.
        if (datum.Type == DatumType.Plane && !DatumHelper.HasCurves(datum))
        {
          datum.CoverCurves = newValue;
        }
      }
    }
  }
}
