/*
 * Builds the property grid rows for one or more selected sheet metal corner reliefs and turns
 * edits on those rows into session commands. The constructor reads shared values from the targets
 * through the getter methods, which yield null when the selection disagrees, and uses them to
 * decide which rows exist: relief type, an optional reference row, parameter rows and a 2D corner
 * flag. Each setter, and the SetParameter override, executes one modify command per target relief
 * through the stored session. CreateRefreshedCopy reruns the constructor on the still-live
 * targets, so the row set follows any change in type, reference or 2D state.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Provides a custom proxy implementation that handles sheet metal corner relief properties.
  /// </summary>
  public sealed class SheetMetalCornerReliefPropertiesProxy :
    BaseSheetMetalProxyWithParameters<ISheetMetalCornerRelief, SheetMetalCornerReliefParameterType>
  {
    /// <summary>
    /// Session that executes every modify command; it is kept so CreateRefreshedCopy can pass it to
    /// the rebuilt proxy.
    /// </summary>
    private readonly ISession session;

    /// <summary>
    /// Initializes a new instance of a SheetMetalCornerReliefPropertiesProxy
    /// </summary>
    /// <param name="session">The current session</param>
    /// <param name="reliefs">Relief for which to show properties</param>
    /// <param name="modifiesDocument">Indicates whether editing the properties should modify the document</param>
    public SheetMetalCornerReliefPropertiesProxy(ISession session,
        ICollection<ISheetMetalCornerRelief> reliefs, bool modifiesDocument)
      : base(reliefs, modifiesDocument)
    {
      this.session = session;

      // Null when the selected reliefs do not share one type; in that case the 2D branch below
      // adds no parameter rows.
      SheetMetalCornerReliefType? reliefType = (SheetMetalCornerReliefType?)GetReliefType();
      
      // The current value is read once here, and GetReliefType and SetReliefType are passed along
      // as delegates for later reads and edits.
      Properties.Add(new PropertyData("Relief Type", OblaLio.Properties.Resources.SheetMetalReliefType,
        typeof(SheetMetalCornerReliefType), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp,
        null, typeof(SheetMetalCornerReliefTypeConverter), reliefType, SetReliefType,
        GetReliefType, null, false, OblaLio.Properties.Resources.ChangeSheetMetalReliefType));

      // add the reference property unless a relief type doesn't support it
      TryAddReferenceProperty(reliefs);

      // if all selected reliefs are 2D corners, only the required parameters are settable
      bool? is2D = (bool?)GetRelief2DCorner();
      // A mixed 2D selection yields null and, like an all-non-2D selection, falls to the else
      // branch that offers every parameter.
      if (is2D != null && is2D.Value)
      {
        if (reliefType != null)
        {
          // The reference is read from the targets here even when TryAddReferenceProperty skipped
          // the reference row. A mixed reference gives null and leaves no parameter rows.
          SheetMetalReliefReferenceType? reference = (SheetMetalReliefReferenceType?)GetReference();
          if (reference != null)
          {
            // Only the parameters that SheetMetalCornerRelief lists for this type and reference
            // pair become rows, and they are added through AddProperty rather than TryAddProperty.
            foreach (SheetMetalCornerReliefParameterType paramType in SheetMetalCornerRelief.GetRequiredParameterTypes(
                reliefType.Value, reference.Value))
            {
              AddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertCornerReliefParameterTypeToString(paramType),
                OblaLio.Properties.Resources.SheetMetalGroup, null, null, null, null, OblaLio.Properties.Resources.ChangeCornerReliefParameter);
            }
          }
        }
      }

      // otherwise, add all the parameters
      else
      {
        // Every value of the parameter enum is passed to TryAddProperty, with its invariant name
        // as the key and the localized label for display.
        foreach (SheetMetalCornerReliefParameterType paramType in System.Enum.GetValues(
            typeof(SheetMetalCornerReliefParameterType)))
          TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertCornerReliefParameterTypeToString(paramType),
            OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.ChangeCornerReliefParameter);
      }

      // GetRelief2DCorner is evaluated again here for the initial value, so a mixed selection
      // shows null.
      Properties.Add(new PropertyData("2D Corner", OblaLio.Properties.Resources.SheetMetalRelief2DCorner,
        typeof(bool), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp,
        null, typeof(BooleanConverter), GetRelief2DCorner(), SetRelief2DCorner,
        GetRelief2DCorner, null, false, OblaLio.Properties.Resources.ChangeSheetMetalRelief2DCorner));
    }

    /// <summary>
    /// Adds the reference row unless a selected relief has a Custom, DatumCorner or BendAdjacent
    /// type; a single such relief suppresses the row for the whole selection. An empty collection
    /// passes the loop and gets the row. Returns whether the row was added.
    /// </summary>
    private bool TryAddReferenceProperty(ICollection<ISheetMetalCornerRelief> reliefs)
    {
      foreach (ISheetMetalCornerRelief relief in reliefs)
        switch (relief.Type)
        {
          case SheetMetalCornerReliefType.Custom:
          case SheetMetalCornerReliefType.DatumCorner:
          case SheetMetalCornerReliefType.BendAdjacent:
            return false;
        }
      // The key comes from nameof on the Reference member, unlike the literal keys used for the
      // other rows.
      Properties.Add(new PropertyData(nameof(SheetMetalCornerRelief.Reference),
        OblaLio.Properties.Resources.SheetMetalReliefReference, typeof(SheetMetalReliefReferenceType),
        OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null,
        typeof(SheetMetalReliefReferenceTypeConverter), GetReference(), SetReference, GetReference, null,
        false, OblaLio.Properties.Resources.ChangeSheetMetalReliefReference));
      return true;
    }


    /// <summary>
    /// Converts a SheetMetalCornerReliefParameterType value to a localized string.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The converted value.</returns>
    private static string ConvertCornerReliefParameterTypeToString(SheetMetalCornerReliefParameterType value)
    {
      // A new converter is built on every call, so each label lookup registers all six mappings
      // again.
      SheetMetalCornerReliefParameterTypeTypeConverter converter = new SheetMetalCornerReliefParameterTypeTypeConverter();
      return converter.ConvertToString(value);
    }

    /// <summary>
    /// Parses the entered text as a length in the proxy's Units and applies it to the single relief
    /// passed in. Text that fails to parse is dropped with no command and no message.
    /// </summary>
    protected override void SetParameter(SheetMetalCornerReliefParameterType paramType,
      ISheetMetalCornerRelief eval, string value)
    {
      double dValue;
      if (!Length.Parse(value, Units, out dValue))
        return;
      SheetMetalCornerReliefInfo reliefInfo = null;
      // Only the edited parameter gets the new value. Diameter and Width also carry over the
      // relief's current Offset, while Offset, L1, L2 and Height pass null for every other
      // parameter. Type and reference are kept in every case.
      switch (paramType)
      {
        case SheetMetalCornerReliefParameterType.Offset:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, dValue, null, null, null,
            null, null);
          break;
        case SheetMetalCornerReliefParameterType.Diameter:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, eval.Offset, dValue, null, null,
            null, null);
          break;
        case SheetMetalCornerReliefParameterType.Width:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, eval.Offset, null, dValue, null,
            null, null);
          break;
        case SheetMetalCornerReliefParameterType.L1:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, null, null, null, dValue,
            null, null);
          break;
        case SheetMetalCornerReliefParameterType.L2:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, null, null, null, null,
            dValue, null);
          break;
        case SheetMetalCornerReliefParameterType.Height:
          reliefInfo = new SheetMetalCornerReliefInfo(eval.Type, eval.Reference, null, null, null, null,
            null, dValue);
          break;
      }
      // Stays null only for a parameter value with no case above, and then nothing is executed.
      if (reliefInfo != null)
        session.ExecuteCommand(new ModifySheetMetalReliefCommand(InteractionWindow.ActiveWindow,
          CollectionHelper.Collection((IEvaluation)eval), reliefInfo, false));
    }
    /// <summary>
    /// Creates a copy of this proxy except reupdates evaluations.
    /// </summary>
    /// <returns>the refreshed copy created</returns>
    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      // Returns null when none of the targets remain live, so callers must handle a missing proxy.
      ICollection<ISheetMetalCornerRelief> liveItems = GetLiveTargets();
      if (liveItems.Count == 0)
        return null;
      return new SheetMetalCornerReliefPropertiesProxy(session, liveItems, ModifiesDocument);
    }

    /// <summary>
    /// Gives the boxed type shared by all targets, or null when TryGetCommonValue finds no single
    /// value; both the constructor and the relief type row use it.
    /// </summary>
    private object GetReliefType()
    {
      SheetMetalCornerReliefType? reliefType;
      if (!CollectionHelper.TryGetCommonValue(Targets, relief => relief.Type, out reliefType))
        return null;
      return reliefType;
    }

    /// <summary>
    /// Applies the new type to each target separately, keeping that target's own reference and
    /// offset, so one command runs per relief. The value must be a boxed
    /// SheetMetalCornerReliefType, because a null value fails the unboxing cast.
    /// </summary>
    private void SetReliefType(object value)
    {
      SheetMetalCornerReliefType newReliefType = (SheetMetalCornerReliefType)value;
      foreach (ISheetMetalCornerRelief eval in Targets)
      {
        SheetMetalCornerReliefInfo relief = new SheetMetalCornerReliefInfo(newReliefType, eval.Reference,
          eval.Offset);
        session.ExecuteCommand(new ModifySheetMetalReliefCommand(InteractionWindow.ActiveWindow,
          CollectionHelper.Collection((IEvaluation)eval), relief, false));
      }
    }

    /// <summary>
    /// Returns a boxed bool, or null when the targets disagree; the constructor reads null as a
    /// mixed selection.
    /// </summary>
    private object GetRelief2DCorner()
    {
      bool? is2DCorner;
      if (!CollectionHelper.TryGetCommonValue(Targets, relief => relief.Is2DCorner, out is2DCorner))
        return null;

      return is2DCorner;
    }

    /// <summary>
    /// Sends one ModifySheetMetalRelief2DCornerCommand per target, passing the nullable flag as
    /// given.
    /// </summary>
    private void SetRelief2DCorner(object value)
    {
      bool? relief2DCorner = (bool?)value;
      foreach (ISheetMetalCornerRelief eval in Targets)
      {
        var reliefInfo = new SheetMetalCornerReliefInfo(eval);
        session.ExecuteCommand(new ModifySheetMetalRelief2DCornerCommand(
          InteractionWindow.ActiveWindow, CollectionHelper.Collection((IEvaluation)eval), relief2DCorner));
      }
    }

    /// <summary>
    /// Gives the reference shared by all targets, or null if they differ; both the reference row
    /// and the 2D parameter filter depend on it.
    /// </summary>
    private object GetReference()
    {
      SheetMetalReliefReferenceType? reference;

      if (!CollectionHelper.TryGetCommonValue(Targets, relief => relief.Reference, out reference))
        return null;

      return reference;
    }

    /// <summary>
    /// Replaces only the reference, keeping each target's type and offset, and executes one command
    /// per relief.
    /// </summary>
    private void SetReference(object value)
    {
      SheetMetalReliefReferenceType newReferenceType = (SheetMetalReliefReferenceType)value;
      foreach (ISheetMetalCornerRelief eval in Targets)
      {
        SheetMetalCornerReliefInfo relief = new SheetMetalCornerReliefInfo(eval.Type, newReferenceType,
          eval.Offset);
        session.ExecuteCommand(new ModifySheetMetalReliefCommand(InteractionWindow.ActiveWindow,
          CollectionHelper.Collection((IEvaluation)eval), relief, false));
      }
    }

  }
}
