using System.Collections;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Properties;
using System.ComponentModel;

namespace OblaLio
{ 
  // Constructs a PropertyEditor for IWeldPoint items.
  public class WeldPointPropertiesProxy : MultiObjectProxy<IWeldPoint>
  {
    /// <summary>
    /// A single "Position" entry is added for the whole selection, reading the common value
    /// of all weld points in evals.
    /// </summary>
    public WeldPointPropertiesProxy(ICollection<IWeldPoint> evals, bool modifiesDocument,
bool showDebugProps = true, bool isSubProxy = false) : base(evals, modifiesDocument, showDebugProps, isSubProxy)
    {
      // Add one shared entry when the collection holds any IWeldPoint.
      if (evals.Count > 0)
      {
        // Set up a getter to return the position of the IWeldPoint.
        SetterDelegate setter = null;  // Left null because the position is read-only here.
        // The getter runs against the live targets at read time, so the sheet can show the
        // position as it is when displayed.
        GetterDelegate getter = new GetterDelegate(GetWeldPointPosition);

        // The initial value comes from the same common-value lookup as the getter, not from any
        // single weldPoint.
        object value = GetWeldPointPosition();

        // Create the PropertyData for the position.
        PropertyData posData = new PropertyData("WeldPoint", "Position", typeof(Point3D),
                                                "WeldPoint", OblaLio.Properties.Resources.EmptyHelp,
                                                value, setter, getter,
                                                new PropertyDataComparer(WeldPointPropertyComparer),
                                                (string)null);

        // The read-only attribute is attached after the entry is in the list, so the add must come
        // first.
        this.Properties.Add(posData);

        // Mark the property as read-only.
        DynamicPropertyList.AddPropertyAttribute(posData, new ReadOnlyAttribute(true));
      }
    }

    // Returns the position value for the IWeldPoint in the target.
    private object GetWeldPointPosition()
    {
      return GetCommonValueInLiveTargets(new GetCommonValueDelegate<IWeldPoint>(weldPoint => weldPoint.Position));
    }

    // Creates a refreshed copy of itself to reflect the target object's current properties.
    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      ICollection<IWeldPoint> liveTargets = this.GetLiveTargets();

      // With no live targets left there is nothing to show, and null is returned instead of an
      // empty proxy.
      if (liveTargets.Count == 0)
      {
        return null;
      }

      // Debug and sub-proxy flags are not carried over; the copy uses the constructor defaults.
      return new WeldPointPropertiesProxy(liveTargets, ModifiesDocument);
    }

    // Returns an integer value comparison between the first and second object.
    private static int WeldPointPropertyComparer(object first, object second)
    {
      // For this demo, we return 0 to indicate that they are the same.
      return 0;
    }
  }
}
