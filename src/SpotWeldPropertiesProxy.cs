/*
 * Presents spot-weld parameters in a property list for one or more selected welds and writes edits
 * back to every live weld. Each getter passes a per-weld lambda to GetCommonValueInLiveTargets.
 * Each setter changes each weld inside ChangeSpotWeldParameterAndGiveWarning, which reports an
 * error status if the edit leaves the weld's geometry invalid. Point count and increment are two
 * exclusive ways to define a weld: setting either clears the other. The defining-parameter
 * property switches mode by seeding the new parameter from the geometry's first loop.
 * SpotWeldPropertyComparer, together with GetOrder, fixes the order of the spot-weld group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Transactions;

namespace OblaLio
{
  public class SpotWeldPropertiesProxy : MultiObjectProxy<ISpotWeld>
  {
    #region Constructors

    /// <summary>
    /// Ranks the spot-weld parameters from Start offset (0) to Mate to any face (9). Any other
    /// display name gets 99, so it sorts after them.
    /// </summary>
    private static int GetOrder(string name)
    {
      if (name.Equals(Resources.MateToAnyFace))
        return 9;
      if (name.Equals(Resources.TotalMatesGenerated))
        return 8;
      if (name.Equals(Resources.TotalPointsGenerated))
        return 7;
      if (name.Equals(Resources.DefinitionParameter))
        return 6;
      if (name.Equals(Resources.SearchRange))
        return 5;
      if (name.Equals(Resources.Increment))
        return 4;
      if (name.Equals(Resources.NumberOfPoints))
        return 3;
      if (name.Equals(Resources.EndOffset))
        return 2;
      if (name.Equals(Resources.EdgeOffset))
        return 1;
      if (name.Equals(Resources.StartOffset))
        return 0;
      return 99;
    }

    /// <summary>
    /// Orders properties as if the whole spot-weld group were one item. Two properties outside the
    /// group compare by name, and an outside property compares with the group's category name. Two
    /// group members compare by GetOrder rank: Start offset (0) against Increment (4) gives -4, so
    /// Start offset comes first.
    /// </summary>
    private static int SpotWeldPropertyComparer(object first, object second)
    {
      PropertyData firstPD = first as PropertyData;
      PropertyData secondPD = second as PropertyData;
      if (!firstPD.CategoryAttribute.Equals(Resources.SpotWeldParams) && !secondPD.CategoryAttribute.Equals(Resources.SpotWeldParams))
      {
        return firstPD.Name.CompareTo(secondPD.Name);
      }
      else if (firstPD.CategoryAttribute.Equals(Resources.SpotWeldParams) && !secondPD.CategoryAttribute.Equals(Resources.SpotWeldParams))
      {
        // Uses the category name in place of the first property's name, so every group member
        // sorts at the same place relative to the outside property.
        return Resources.SpotWeldParams.CompareTo(secondPD.Name);
      }
      else if (!firstPD.CategoryAttribute.Equals(Resources.SpotWeldParams) && secondPD.CategoryAttribute.Equals(Resources.SpotWeldParams))
      {
        return firstPD.Name.CompareTo(Resources.SpotWeldParams);
      }
      else
      {
        int firstOrder = GetOrder(firstPD.Name);
        int secondOrder = GetOrder(secondPD.Name);
        return firstOrder - secondOrder;
      }
    }

    public SpotWeldPropertiesProxy(ICollection<ISpotWeld> spotWelds, bool modifiesDocument)
        : base(spotWelds, modifiesDocument, true, false)
    {
      // Each entry's initial value comes from calling its getter now, and the getter delegate is
      // kept for later reads.
      Properties.Add(new PropertyData(
          "Start offset",
          Resources.StartOffset, typeof(string), Resources.SpotWeldParams, Resources.EmptyHelp, GetStartOffset(),
          new SetterDelegate(SetStartOffset), new GetterDelegate(GetStartOffset), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldStartOffset));
      Properties.Add(new PropertyData(
          "End offset",
          Resources.EndOffset, typeof(string), Resources.SpotWeldParams, Resources.EmptyHelp, GetEndOffset(),
          new SetterDelegate(SetEndOffset), new GetterDelegate(GetEndOffset), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldEndOffset));
      Properties.Add(new PropertyData(
          "Edge offset",
          Resources.EdgeOffset, typeof(string), Resources.SpotWeldParams, Resources.EmptyHelp, GetEdgeOffset(),
          new SetterDelegate(SetEdgeOffset), new GetterDelegate(GetEdgeOffset), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldEdgeOffset));
      Properties.Add(new PropertyData(
          "Search range",
          Resources.SearchRange, typeof(string), Resources.SpotWeldParams, Resources.EmptyHelp, GetSearchRange(),
          new SetterDelegate(SetSearchRange), new GetterDelegate(GetSearchRange), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldSearchRange));
      Properties.Add(new PropertyData(
          "Increment",
          Resources.Increment, typeof(string), Resources.SpotWeldParams, Resources.EmptyHelp, GetIncrement(),
          new SetterDelegate(SetIncrement), new GetterDelegate(GetIncrement), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldIncrement));
      Properties.Add(new PropertyData(
          "Number Of Points",
          Resources.NumberOfPoints, typeof(int), Resources.SpotWeldParams, Resources.EmptyHelp, GetNumberOfPoints(),
          new SetterDelegate(SetNumberOfPoints), new GetterDelegate(GetNumberOfPoints), new PropertyDataComparer(SpotWeldPropertyComparer), Resources.SetSpotWeldNumberOfPoints));

      // The two generated counts have no setter and are marked read-only once they are added.
      PropertyData totalMatesData = new PropertyData(
        "Total Mates Generated",
        Resources.TotalMatesGenerated, typeof(int), Resources.SpotWeldParams, Resources.EmptyHelp, GetTotalMatesGenerated(),
        null, new GetterDelegate(GetTotalMatesGenerated), new PropertyDataComparer(SpotWeldPropertyComparer), null);
      PropertyData totalPointsData = new PropertyData(
        "Points Generated",
        Resources.TotalPointsGenerated, typeof(int), Resources.SpotWeldParams, Resources.EmptyHelp, GetTotalPointsGenerated(),
        null, new GetterDelegate(GetTotalPointsGenerated), new PropertyDataComparer(SpotWeldPropertyComparer), null);

      Properties.Add(totalMatesData);
      Properties.Add(totalPointsData);
      DynamicPropertyList.AddPropertyAttribute(totalMatesData, ReadOnlyAttribute.Yes);
      DynamicPropertyList.AddPropertyAttribute(totalPointsData, ReadOnlyAttribute.Yes);

      // The defining parameter uses its own enum converter, so each mode is shown by its mapped
      // resource text.
      Properties.Add(new PropertyData(
        "Defining parameter",
        Resources.DefinitionParameter, typeof(SpotWeldDefiningParameterType), Resources.SpotWeldParams, Resources.EmptyHelp,
        null, typeof(SpotWeldDefiningParameterTypeConverter), GetDefinition(), new SetterDelegate(SetDefinition), new GetterDelegate(GetDefinition),
        new PropertyDataComparer(SpotWeldPropertyComparer), false, Resources.SetDefiningParameterForSpotWeld));
      Properties.Add(new PropertyData(
        "Mate to any face",
        Resources.MateToAnyFace, typeof(bool), Resources.SpotWeldParams, Resources.EmptyHelp,
        null, typeof(BooleanConverter), GetMateToAnyFace(), new SetterDelegate(SetMateToAnyFace), new GetterDelegate(GetMateToAnyFace),
        new PropertyDataComparer(SpotWeldPropertyComparer), false, Resources.MateToAnyFace));
      // Sort runs once, after all the spot-weld properties are added.
      Sort();
    }
    #endregion

    #region Static members

    /// <summary>
    /// Public copies of resource strings, read once at type initialization; they do not follow
    /// later changes to what Resources returns.
    /// </summary>
    public static string VariesResourceString = Resources.Varies;
    public static string NumberOfPointsResourceString = Resources.NumberOfPoints;
    public static string IncrementResourceString = Resources.Increment;
    public static string StartOffsetResourceString = Resources.StartOffset;
    public static string EndOffsetResourceString = Resources.EndOffset;
    public static string EdgeOffsetResourceString = Resources.EdgeOffset;
    public static string SearchRangeResourceString = Resources.SearchRange;

    public static string StartOffsetUndoString = Resources.SetSpotWeldStartOffset;
    public static string EndOffsetUndoString = Resources.SetSpotWeldEndOffset;
    public static string EdgeOffsetUndoString = Resources.SetSpotWeldEdgeOffset;
    public static string CountUndoString = Resources.SetSpotWeldNumberOfPoints;
    public static string IncrementUndoString = Resources.SetSpotWeldIncrement;
    public static string TotalMatesGeneratedResourceString = Resources.TotalMatesGenerated;
    public static string SpotWeldPreventGenerationFailureWarning = Resources.SpotWeldPreventGenerationErrorWarning;
    public static string SpotWeldGenerationFailureWarning = Resources.SpotWeldGenerationWarning;

    /// <summary>
    /// Maps each defining-parameter value to its resource text for display.
    /// </summary>
    private class SpotWeldDefiningParameterTypeConverter : MappedEnumConverter
    {
      public SpotWeldDefiningParameterTypeConverter()
      {
        AddMapping(SpotWeldDefiningParameterType.ByNumberOfPoints, Resources.ByNumberOfPoints);
        AddMapping(SpotWeldDefiningParameterType.ByIncrement, Resources.ByIncrement);
      }
    }

    public enum SpotWeldDefiningParameterType
    {
      ByNumberOfPoints = 0,
      ByIncrement = 1
    }
    #endregion

    #region Overrides

    /// <summary>
    /// Rebuilds the proxy over the welds that are still live, and returns null when none remain.
    /// </summary>
    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      ICollection<ISpotWeld> liveObjects = GetLiveTargets();
      if (liveObjects.Count == 0)
        return null;
      return new SpotWeldPropertiesProxy(liveObjects, ModifiesDocument);
    }

    protected override void AddDebugProperties()
    {
      base.AddDebugProperties();
    }
    #endregion

    #region Private members
    private object GetStartOffset()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        return Length.Format(spotWeld.StartOffset, Units);
      });
    }

    /// <summary>
    /// Takes a validity snapshot before and after running the task and reports an error status only
    /// when geometry goes from valid to invalid. Null geometry counts as invalid, so a weld that
    /// was already invalid stays silent.
    /// </summary>
    public static void ChangeSpotWeldParameterAndGiveWarning(ISpotWeld spotWeld, Task task)
    {
      bool geometryWasValid = spotWeld.Geometry != null && spotWeld.Geometry.IsValid;
      task();
      bool geometryIsValid = spotWeld.Geometry != null && spotWeld.Geometry.IsValid;
      if (geometryWasValid && !geometryIsValid)
      {
        StatusQueue queue = Session.Current.StatusQueue;
        queue.ReportStatus(Resources.SpotWeldGenerationWarning, StatusMessageType.Error);
      }
    }


    /// <summary>
    /// The value arrives as text in the current Units. Every weld gets the same text, so bad or
    /// negative input throws on the first weld before any weld changes. Zero is allowed.
    /// </summary>
    private void SetStartOffset(object value)
    {
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        double ret;
        if (!Length.Parse((string)value, Units, out ret) || Accuracy.LengthIsNegative(ret))
          throw CommandException.Create(Resources.InvalidProperty);
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          weld.StartOffset = ret;
        });
      }
    }

    private object GetEndOffset()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        return Length.Format(spotWeld.EndOffset, Units);
      });
    }

    /// <summary>
    /// Follows the same rules as SetStartOffset: the parsed length must not be negative.
    /// </summary>
    private void SetEndOffset(object value)
    {
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        double ret;
        if (!Length.Parse((string)value, Units, out ret) || Accuracy.LengthIsNegative(ret))
          throw CommandException.Create(Resources.InvalidProperty);
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          weld.EndOffset = ret;
        });
      }
    }

    private object GetEdgeOffset()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        return Length.Format(spotWeld.EdgeOffset, Units);
      });
    }

    /// <summary>
    /// Uses the same parse and non-negative check as the other offsets.
    /// </summary>
    private void SetEdgeOffset(object value)
    {
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        double edgeOffset;
        if (!Length.Parse((string)value, Units, out edgeOffset) || Accuracy.LengthIsNegative(edgeOffset))
          throw CommandException.Create(Resources.InvalidProperty);
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          weld.EdgeOffset = edgeOffset;
        });
      }
    }

    private object GetSearchRange()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        return Length.Format(spotWeld.SearchRange, Units);
      });
    }

    /// <summary>
    /// Uses the same parse and non-negative check as the offsets.
    /// </summary>
    private void SetSearchRange(object value)
    {
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        double searchRange;
        if (!Length.Parse((string)value, Units, out searchRange) || Accuracy.LengthIsNegative(searchRange))
          throw CommandException.Create(Resources.InvalidProperty);
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          weld.SearchRange = searchRange;
        });
      }
    }

    /// <summary>
    /// Shows the InvalidParameter text when there is no valid geometry, and Varies when the
    /// geometry has no single increment. Otherwise it shows the increment formatted in Units.
    /// </summary>
    private object GetIncrement()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        ISpotWeldGeometry geometry = spotWeld.Geometry;
        if (geometry is null || !geometry.IsValid)
          return Resources.InvalidParameter;
        double? increment = geometry.Increment;
        if (!increment.HasValue)
          return Resources.Varies;
        return Length.Format(increment.Value, Units);
      });
    }

    /// <summary>
    /// Unlike the offsets, the increment must be strictly positive.
    /// </summary>
    private void SetIncrement(object value)
    {
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        double ret;
        if (!Length.Parse((string)value, Units, out ret) || !Accuracy.LengthIsPositive(ret))
          throw CommandException.Create(Resources.InvalidProperty);
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          // Setting the increment clears NumberOfPoints inside the same task, so only one defining
          // parameter holds a value afterwards.
          weld.Increment = ret;
          weld.NumberOfPoints = null;
        });
      }
    }

    /// <summary>
    /// Returns the per-loop count as an int, or resource text when the geometry is invalid or has
    /// no single per-loop value.
    /// </summary>
    private object GetNumberOfPoints()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        ISpotWeldGeometry geometry = spotWeld.Geometry;
        if (geometry is null || !geometry.IsValid)
          return Resources.InvalidParameter;
        int? number = geometry.NumberOfPointsPerLoop;
        if (!number.HasValue)
          return Resources.Varies;
        return number.Value;
      });
    }

    private void SetNumberOfPoints(object value)
    {
      // Counts below 1 are ignored without an error, unlike in the length setters, and no weld is
      // changed.
      int newNumber = (int)value;
      if (newNumber < 1)
        return;
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
        {
          // Mirrors SetIncrement: the increment is cleared so that the count alone defines the
          // points.
          weld.NumberOfPoints = newNumber;
          weld.Increment = null;
        });
      }
    }

    private object GetMateToAnyFace()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        // ExplicitMating backs the Mate to any face property.
        return spotWeld.ExplicitMating;
      });
    }

    private void SetMateToAnyFace(object value)
    {
      bool newVal = (bool)value;
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        ChangeSpotWeldParameterAndGiveWarning(weld, delegate ()
        {
          weld.ExplicitMating = newVal;
        });
      }
    }

    /// <summary>
    /// Invalid or missing geometry gives 0 rather than resource text, so the count stays a number.
    /// </summary>
    private object GetTotalMatesGenerated()
    {
      return GetCommonValueInLiveTargets(delegate (ISpotWeld spotWeld)
      {
        ISpotWeldGeometry geometry = spotWeld.Geometry;
        if (geometry is null || !geometry.IsValid)
          return 0;
        return geometry.TotalMatesGenerated;
      });
    }

    private object GetTotalPointsGenerated()
    {
      return GetCommonValueInLiveTargets(delegate (ISpotWeld spotWeld)
      {
        ISpotWeldGeometry geometry = spotWeld.Geometry;
        if (geometry is null || !geometry.IsValid)
          return 0;
        // The point total is the number of weld pairs in the geometry.
        return geometry.WeldPairs.Length;
      });
    }

    private object GetDefinition()
    {
      return GetCommonValueInLiveTargets(delegate(ISpotWeld spotWeld)
      {
        // UseNumberOfPoints selects ByNumberOfPoints; otherwise the weld is reported as
        // ByIncrement.
        return spotWeld.UseNumberOfPoints ? SpotWeldDefiningParameterType.ByNumberOfPoints : SpotWeldDefiningParameterType.ByIncrement;
      });
    }

    /// <summary>
    /// Switches welds between the two modes by seeding the new parameter from the geometry's first
    /// loop. Three kinds of weld are left unchanged: those already in the requested mode, those
    /// without valid geometry, and those whose first loop has no value for the new parameter.
    /// </summary>
    private void SetDefinition(object value)
    {
      bool setByNumberOfPoints = false;
      if ((SpotWeldDefiningParameterType)value == SpotWeldDefiningParameterType.ByNumberOfPoints)
        setByNumberOfPoints = true;
      foreach (ISpotWeld weld in WalkLiveTargets())
      {
        if (setByNumberOfPoints != weld.UseNumberOfPoints)
        {
          ISpotWeldGeometry geometry = weld.Geometry;
          if (geometry is null || !geometry.IsValid)
            continue;
          if (setByNumberOfPoints)
          {
            if (geometry.NumberOfPointsForFirstLoop.HasValue)
            {
              ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
              {
                // The first loop's count is raised to at least 2; for example, a first loop of 1
                // point becomes 2.
                int count = geometry.NumberOfPointsForFirstLoop.Value;
                if (count < 2)
                  count = 2;
                weld.NumberOfPoints = count;
                weld.Increment = null;
              });
            }
          }
          else
          {
            if (geometry.IncrementForFirstLoop.HasValue)
            {
              ChangeSpotWeldParameterAndGiveWarning(weld, delegate()
              {
                // The first loop's increment becomes the weld's increment, and the point count is
                // cleared.
                weld.Increment = geometry.IncrementForFirstLoop.Value;
                weld.NumberOfPoints = null;
              });
            }
          }
        }
      }
    }
    #endregion
  }
}
