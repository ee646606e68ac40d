/*
 * Builds the property grid rows for selected sheet metal notches and turns edits into
 * ModifySheetMetalNotchCommand calls through the stored session. The constructor adds a notch type
 * row and then offers every notch parameter to TryAddProperty, so unlike the corner relief proxy
 * the row set does not depend on the current type. Type changes and parameter changes travel in
 * separate commands: one carries a type and no parameters, the other no type and a single
 * parameter.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Provides a custom proxy implementation that handles sheet metal notch properties
  /// </summary>
  public sealed class SheetMetalNotchPropertiesProxy :
    BaseSheetMetalProxyWithParameters<ISheetMetalNotch, SheetMetalNotchParameterType>
  {
    /// <summary>
    /// Executes all notch commands and is passed on to refreshed copies.
    /// </summary>
    private readonly ISession session;

    /// <summary>
    /// Initializes a new instance of the SheetMetalNotchPropertiesProxy class
    /// </summary>
    /// <param name="session">The current session</param>
    /// <param name="notches">Notches for which to show properties</param>
    /// <param name="modifiesDocument">Indicates whether editing the properties should modify the document</param>
    public SheetMetalNotchPropertiesProxy(ISession session, ICollection<ISheetMetalNotch> notches, bool modifiesDocument)
      : base(notches, modifiesDocument)
    {
      this.session = session;
      // GetNotchType supplies the initial value, which is null for a mixed selection, and both
      // accessors are passed as delegates.
      Properties.Add(new PropertyData("Notch Type", OblaLio.Properties.Resources.SheetMetalNotchType,
        typeof(SheetMetalNotchType), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp,
        null, typeof(SheetMetalNotchTypeConverter), GetNotchType(), SetNotchType,
        GetNotchType, null, false, OblaLio.Properties.Resources.ChangeSheetMetalNotchType));
      foreach (SheetMetalNotchParameterType pt in System.Enum.GetValues(typeof(SheetMetalNotchParameterType)))
        TryAddProperty(pt, StringHelper.ConvertToInvariantString(pt), ConvertNotchParameterTypeToString(pt),
            OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.ChangeNotchParameter);
    }

    /// <summary>
    /// Creates a copy of this proxy except reupdates evaluations.
    /// </summary>
    /// <returns>the refreshed copy created</returns>
    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      // A selection with no live notches left yields null instead of an empty proxy.
      ICollection<ISheetMetalNotch> liveItems = GetLiveTargets();
      if (liveItems.Count == 0)
        return null;
      return new SheetMetalNotchPropertiesProxy(session, liveItems, ModifiesDocument);
    }

    private static string ConvertNotchParameterTypeToString(SheetMetalNotchParameterType value)
    {
      SheetMetalNotchParameterTypeTypeConverter converter = new SheetMetalNotchParameterTypeTypeConverter();
      return converter.ConvertToString(value);
    }

    /// <summary>
    /// Parses the text as a length in the current Units, then rejects values that are not positive
    /// with an information status message. For example, 0 or -2 in valid length syntax stops here
    /// before any command runs.
    /// </summary>
    protected override void SetParameter(SheetMetalNotchParameterType paramType,
      ISheetMetalNotch eval, string value)
    {
      double newValue;
      if (!Length.Parse(value, Units, out newValue))
        return;

      if (!Accuracy.LengthIsPositive(newValue))
      {
        Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.ErrorLengthValueMustBePositive,
            StatusMessageType.Information);
        return;
      }

      // The dictionary holds only the edited parameter, so no other notch parameter is part of
      // this command.
      IDictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue> parameters =
        new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectNumericParameterValue>();
      parameters.Add(paramType, new SheetMetalObjectLengthParameterValue(newValue));

      // Null is passed for the type, so this command carries parameter data alone and acts on the
      // single notch given.
      session.ExecuteCommand(new ModifySheetMetalNotchCommand(InteractionWindow.ActiveWindow,
        CollectionHelper.Collection(eval), null, parameters));
    }

    private object GetNotchType()
    {
      SheetMetalNotchType? notchType;
      if (!CollectionHelper.TryGetCommonValue(Targets, notch => notch.Type, out notchType))
        return null;
      return notchType;
    }

    /// <summary>
    /// Executes one command per target notch, each with the new type and no parameter dictionary.
    /// The value must be a boxed SheetMetalNotchType.
    /// </summary>
    private void SetNotchType(object value)
    {
      SheetMetalNotchType newNotchType = (SheetMetalNotchType)value;
      foreach (ISheetMetalNotch eval in Targets)
        session.ExecuteCommand(new ModifySheetMetalNotchCommand(InteractionWindow.ActiveWindow,
        CollectionHelper.Collection(eval), newNotchType, null));
    }
  }
}
