/*
 * Tool exposing dynamic property lists and a PropertiesChanged event. It handles a batch of
 * property-data and value pairs, returning a bool. Ignore is a read-only flag the tool reports.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio;

namespace OblaLio.UserInterface
{
    #region IHasToolProperties
    public interface IHasToolProperties : ITool
    {
        OblaLio.DynamicPropertyList[] Properties
        {
            get;
        }

        event EventHandler PropertiesChanged;

        bool HandlePropertiesChanged(System.Collections.Generic.IList<Pair<PropertyData, object>> delegateList);
        bool Ignore
        {
            get;
        }
    }

    #endregion
}
