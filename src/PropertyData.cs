/*
 * Describes properties as data and presents them to a property grid through ICustomTypeDescriptor.
 * A PropertyData record holds a property's names, type, editor and converter names, default value,
 * extra attributes and getter, setter and comparer delegates. When the grid asks a
 * DynamicPropertyList for its properties, the list first runs OnPropertiesRequested, then wraps
 * each record in a PropertyDataDescriptor whose attributes are built from that metadata. The
 * descriptor's reads and writes go back to the list, which raises its GetValue or SetValue event
 * and then calls the record's delegate; DynamicPropertyTable answers those events from a
 * name-keyed hashtable. PropertyDescriptorProxy renames another descriptor and forwards value
 * access to it.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// Compared by CompareTo, so DynamicPropertyList.Sort orders records by a comparer delegate
    /// when one is set, otherwise by Name.
    /// </summary>
    public class PropertyData : IComparable
    {
        private Attribute[] attributes;
        private string categoryAtt;
        private Object defaultValue;
        private string descriptionAtt;
        /// <summary>
        /// Type, editor and converter types are stored as assembly-qualified names;
        /// PropertyDataDescriptor resolves the type name back to a Type, and the editor and
        /// converter names become attributes.
        /// </summary>
        private string editorTypeName;
        private string name;
        private string journalName;
        private string typeName;
        private string typeConverterTypeName;
        private bool requestHelpWindow;
        private string undoTag;
        /// <summary>
        /// Null means read-only from the grid's side: OnSetValue skips the call, and ToString
        /// reports isModifiable=false.
        /// </summary>
        private SetterDelegate setterDelegate;
        private GetterDelegate getterDelegate;
        private PropertyDataComparer comparerDelegate;
        private Predicate<Object> showAsBoldDelegate;
        
        private bool? toggleExpand = null;

        private void CheckUndoTag()
        {
        }

        private PropertyData(
            String journalName,
            String name,
            String typeName,
            String categoryAtt,
            String descriptionAtt,
            String editorTypeName,
            String typeConverterTypeName,
            Object defaultValue,
            SetterDelegate setterDelegate,
            GetterDelegate getterDelegate,
            PropertyDataComparer comparerDelegate,
            bool requestHelpWindow,
            string undoTag)
        {
            this.name = name;
            this.typeName = typeName;
            this.categoryAtt = categoryAtt;
            this.descriptionAtt = descriptionAtt;
            this.editorTypeName = editorTypeName;
            this.typeConverterTypeName = typeConverterTypeName;
            this.defaultValue = defaultValue;
            this.setterDelegate = setterDelegate;
            this.getterDelegate = getterDelegate;
            this.comparerDelegate = comparerDelegate;
            this.requestHelpWindow = requestHelpWindow;
            this.undoTag = undoTag;
            this.journalName = journalName;

            toggleExpand = null;

            CheckUndoTag();
        }

        /// <summary>
        /// Each Type argument becomes its AssemblyQualifiedName and null stays null, so a property
        /// without an editor or converter adds no attribute for it.
        /// </summary>
        public PropertyData(
            String journalName,
            String name,
            Type type,
            String categoryAtt,
            String descriptionAtt,
            Type editorType,
            Type typeConverterType,
            Object defaultValue,
            SetterDelegate setterDelegate,
            GetterDelegate getterDelegate,
            PropertyDataComparer comparerDelegate,
            bool requestHelp = false,
            string undoTag = null)
            : this(journalName,
            name,
            type == null ? null : type.AssemblyQualifiedName,
            categoryAtt,
            descriptionAtt,
            editorType == null ? null : editorType.AssemblyQualifiedName,
            typeConverterType == null ? null : typeConverterType.AssemblyQualifiedName,
            defaultValue,
            setterDelegate,
            getterDelegate,
            comparerDelegate,
            requestHelp,
            undoTag)
        {
        }

        /// <summary>
        /// Shorthand with no editor type, no converter type and no help-window request.
        /// </summary>
        public PropertyData(
            String journalName,
            String name,
            Type type,
            String categoryAtt,
            String descriptionAtt,
            Object defaultValue,
            SetterDelegate setterDelegate,
            GetterDelegate getterDelegate,
            PropertyDataComparer comparerDelegate = null,
            string undoTag = null)
            : this(journalName,
            name,
            type,
            categoryAtt,
            descriptionAtt,
            null,
            null,
            defaultValue,
            setterDelegate,
            getterDelegate,
            comparerDelegate,
            false,
            undoTag)
        {
        }

        public bool? ToggleExpand
        {
          get { return toggleExpand; }
          set { toggleExpand = value; }
        }

        ///<exclude/>
        public override string ToString()
        {
            // Formatting failures fall back to the plain object name, so ToString never throws
            // from here.
            try
            {
                var writable = setterDelegate != null;
                return string.Format("{0}: name={1}, category={2}, isModifiable={3}, typeName={4}", base.ToString(), name, categoryAtt, writable, typeName);
            }
            catch (Exception)
            {
                return base.ToString();
            }
        }

        public bool RequestHelpWindow
        {
            get
            {
                return requestHelpWindow;
            }
            set
            {
                requestHelpWindow = value;
            }
        }

        public string UndoTag
        {
            get
            {
                return undoTag;
            }
            set
            {
                this.undoTag = value;
                CheckUndoTag();
            }
        }

        public PropertyDataComparer ComparerDelegate
        {
            set
            {
                comparerDelegate = value;
            }
            get
            {
                return comparerDelegate;
            }
        }

        public SetterDelegate SetterDelegate
        {
            set
            {
                setterDelegate = value;
                CheckUndoTag();
            }
            get
            {
                return setterDelegate;
            }
        }

        public GetterDelegate GetterDelegate
        {
            set
            {
                getterDelegate = value;
            }
            get
            {
                return getterDelegate;
            }
        }

        /// <summary>
        /// Decides whether the grid's name should be shown as bold
        /// Default null function shows as bold property values which are not the same as DefaultValue
        /// </summary>
        public Predicate<Object> ShowAsBoldDelegate
        {
            set
            {
                showAsBoldDelegate = value;
            }
            get
            {
                return showAsBoldDelegate;
            }
        }

        public ComplexTypeConverter ComplexConverter
        {
            get
            {
                // Scans the extra attributes and returns the converter of the first
                // ComplexTypesToStringConverterAttribute; null when there are no attributes or
                // none of that kind.
                if (Attributes != null)
                {
                    foreach (var att in Attributes)
                    {
                        ComplexTypesToStringConverterAttribute complexAtt = att as ComplexTypesToStringConverterAttribute;
                        if (complexAtt != null)
                        {
                            return complexAtt.Converter;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Allows you to optionally attribute this property differently when requested.
        /// </summary>
        public Attribute[] Attributes
        {
            get
            {
                // These are appended after the category, description, editor and converter
                // attributes that ConvertPropertyDataToDescriptors builds from the other fields.
                return attributes;
            }
            set
            {
                attributes = value;
            }
        }

        public string CategoryAttribute
        {
            get
            {
                return categoryAtt;
            }
            set
            {
                categoryAtt = value;
            }
        }

        public string ConverterTypeName
        {
            get
            {
                return typeConverterTypeName;
            }
            set
            {
                typeConverterTypeName = value;
            }
        }

        public Object DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public string DescriptionAttribute
        {
            get
            {
                return descriptionAtt;
            }
            set
            {
                descriptionAtt = value;
            }
        }

        public string EditorTypeName
        {
            get
            {
                return editorTypeName;
            }
            set
            {
                editorTypeName = value;
            }
        }

        public string JournalName
        {
            get
            {
                return journalName;
            }
            set
            {
                journalName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }

        public static int DefaultCompare(PropertyData first, PropertyData second)
        {
            // Nulls sort after non-null records: a null first gives 1 and a null second gives -1.
            // A null Name on first throws NullReferenceException, while a null Name on second
            // compares as smaller.
            if (object.ReferenceEquals(first, second))
                return 0;
            else if (null == first)
                return 1;
            else if (null == second)
                return -1;
            else
                return first.Name.CompareTo(second.Name);
        }
        ///<exclude/>
        public int CompareTo(Object obj)
        {
            // if delegate is provided use embedded delegate
            if (comparerDelegate != null)
                return comparerDelegate(this, obj);

            var right = obj as PropertyData;
            if (right != null)
            {
                // if object on the right has comparer delegate, use that instead
                if (right.ComparerDelegate != null)
                    return right.ComparerDelegate(this, right);

                return DefaultCompare(this, right);
            }
            // A non-PropertyData argument, including null, compares as equal.
            return 0;
        }
    }

    /// <summary>
    /// Limits the grid's drop-down to the enum values the edited object reports as valid, keeping
    /// only those that are also keys of the converter's Map.
    /// </summary>
    public abstract class EnumConverterWithValidValues<TEnum> : MappedEnumConverter where TEnum : struct
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // If the ITypeDescriptionContext.Instance implements IValidValuesProvider, show only those values
            try
            {
                var ctx = context as ITypeDescriptorContext;
                if (ctx != null)
                {
                    // A null context or an Instance that is not a provider for TEnum falls through
                    // to the full standard value list.
                    var validValueProvider = ctx.Instance as IValidValuesProvider<TEnum>;
                    if (validValueProvider != null)
                    {
                        var map = Map;
                        var validValues = new List<Enum>();
                        foreach (var value in validValueProvider.ValidValues)
                        {
                            // Each value is boxed and tested against the Map so that valid values
                            // with no mapping are dropped instead of offered.
                            var enumVal = (object)value as Enum;
                            if (map.ContainsKey(enumVal))
                                validValues.Add(enumVal);
                        }
                        return new TypeConverter.StandardValuesCollection(validValues);
                    }
                }
            }
            catch (Exception)
            {
            }
            return base.GetStandardValues(context);
        }
    }

    /// <summary>
    /// Carries one read or write between a descriptor, the list's event handlers and the property's
    /// delegates; handlers fill Value on reads, and on writes may set SetterExecuted to stop the
    /// setter delegate from running.
    /// </summary>
    public class PropertyDataEventArgs : EventArgs
    {
        PropertyData propertyData;
        Object val;
        bool setterExecuted;
        Object propertyListObject;

        public Object ParentPropertyList
        {
            get
            {
                return this.propertyListObject; ;
            }
        }

        public PropertyDataEventArgs(PropertyData propertyData, Object propertyListObject, Object val, bool setterExecuted)
        {
            this.propertyData = propertyData;
            this.val = val;
            this.setterExecuted = setterExecuted;
            this.propertyListObject = propertyListObject;
        }

        public PropertyData PropertyData
        {
            get
            {
                return propertyData;
            }
        }

        public bool SetterExecuted
        {
            set
            {
                setterExecuted = value;
            }
            get
            {
                return setterExecuted;
            }
        }

        public Object Value
        {
            set
            {
                val = value;
            }
            get
            {
                return val;
            }
        }
    }

    /// <summary>
    /// Adapts a PropertyData for a property grid; the component argument of its value methods is
    /// ignored and every read and write goes through the owning DynamicPropertyList.
    /// </summary>
    public class PropertyDataDescriptor : PropertyDescriptor
    {
        DynamicPropertyList propertyList;
        PropertyData propertyData;
        Object lastReturnedValue;

        public PropertyData PropertyData
        {
            get
            {
                return propertyData;
            }
        }

        public PropertyDataDescriptor(PropertyData propertyData, DynamicPropertyList propertyList, string name, Attribute[] attributes)
            : base(name, attributes)
        {
            this.propertyList = propertyList;
            this.propertyData = propertyData;
        }

        public override Type ComponentType
        {
            get
            {
                // Reports the record's runtime type, not the type of the object that owns the
                // value.
                return propertyData.GetType();
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                // True once ReadOnlyAttribute.Yes is among the attributes, as
                // DynamicPropertyList.AddPropertyAttribute adds.
                return Attributes.Matches(ReadOnlyAttribute.Yes);
            }
        }

        public override Type PropertyType
        {
            get
            {
                // Resolves the stored assembly-qualified name; a name that cannot be resolved
                // yields null.
                return Type.GetType(propertyData.TypeName);
            }
        }

        public override bool CanResetValue(Object component)
        {
            // Without a default value there is nothing to reset to; otherwise reset is offered
            // only when the current value differs, with static Equals handling a null current
            // value.
            if (propertyData.DefaultValue == null)
                return false;

            return !Equals(this.GetValue(component), propertyData.DefaultValue);
        }

        public override Object GetValue(Object component)
        {
            // While Pinger.InPingOrAcquiringLock is set, the previous result is returned without
            // raising any event or delegate; null if no value has been read yet.
            if (Pinger.InPingOrAcquiringLock)
                return lastReturnedValue;

            // The value starts null and is filled by the list's handlers and then the getter
            // delegate; the result is cached for the case above.
            PropertyDataEventArgs arg = new PropertyDataEventArgs(propertyData, propertyList, null, false);
            propertyList.OnGetValue(arg);
            lastReturnedValue = arg.Value;
            return lastReturnedValue;
        }

        public override void ResetValue(Object component)
        {
            // Goes through SetValue, so a reset raises the same events and setter delegate as an
            // edit.
            SetValue(component, propertyData.DefaultValue);
        }

        public override void SetValue(Object component, Object value)
        {
            // SetterExecuted starts false, so the setter delegate runs unless a SetValue handler
            // marks it as already done.
            PropertyDataEventArgs arg = new PropertyDataEventArgs(propertyData, propertyList, value, false);
            propertyList.OnSetValue(arg);
        }

        /// <summary>
        /// The grid shows a property in bold when this returns true.
        /// </summary>
        public override bool ShouldSerializeValue(Object component)
        {
            Object value = GetValue(component);
            // A ShowAsBoldDelegate replaces the default rule entirely.
            if (propertyData.ShowAsBoldDelegate != null)
                return propertyData.ShowAsBoldDelegate(value);

            // Otherwise bold means differs from the default; for example, default 1 and value 2
            // gives true, while a null default or null value gives false.
            if (propertyData.DefaultValue == null || value == null)
                return false;

            return !value.Equals(propertyData.DefaultValue);
        }

        /// <summary>
        /// Only a UITypeEditor request is answered, and the first EditorInstanceAttribute wins,
        /// letting a ready-made editor object take the place of an editor type name.
        /// </summary>
        public static bool TryGetEditorFromEditorInstanceAttribute(Attribute[] attributes, Type editorBaseType, out object editor)
        {
            editor = null;
            if (editorBaseType == typeof(System.Drawing.Design.UITypeEditor) && attributes != null)
            {
                for (int i = 0; i < attributes.Length; ++i)
                {
                    var ei = attributes[i] as EditorInstanceAttribute;
                    if (null != ei)
                    {
                        editor = ei.EditorInstance;
                        return true;
                    }
                }
            }
            return false;
        }

        public override object GetEditor(Type editorBaseType)
        {
            object editor;
            // Looks only at the record's own extra attributes; without an instance attribute the
            // base lookup handles the EditorAttribute built from EditorTypeName.
            if (TryGetEditorFromEditorInstanceAttribute(PropertyData.Attributes, editorBaseType, out editor))
                return editor;

            return base.GetEditor(editorBaseType);
        }
    }

    //! <summary>
    //! DynamicPropertyList class represents a dynamic list of properties.
    //! Inherits from Disposable and implements System.ComponentModel.ICustomTypeDescriptor,
    //! which is an interface providing custom attribute information for a component.
    //! </summary>
    public abstract class DynamicPropertyList : Disposable, ICustomTypeDescriptor
    {
        /// <summary>
        /// Cleared on dispose; PropertyData records are not disposed.
        /// </summary>
        private List<PropertyData> properties = new List<PropertyData>();
        private bool modifiesDocument;

        /// <summary>
        /// Each derived list supplies its own identifier.
        /// </summary>
        public abstract String JournalIdentifier { get; }

        public bool ModifiesDocument
        {
            get
            {
                return modifiesDocument;
            }
        }

        /// <summary>
        /// List of PropertyData
        /// </summary>
        public virtual IList<PropertyData> Properties
        {
            get
            {
                return properties;
            }
        }

        public void Sort()
        {
            // Uses PropertyData.CompareTo, so comparer delegates on the records decide the order.
            properties.Sort();
        }

        /// <summary>
        /// Dispose all elements list
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                properties.Clear();
            }
            base.Dispose(disposing);
        }

        public PropertyData FindPropertyByJournalledName(string name, Predicate<PropertyData> predicate)
        {
            // Returns the first record whose JournalName matches and that passes the predicate; a
            // null predicate accepts the first name match, and no match gives null.
            foreach (var property in properties)
            {
              if (property.JournalName == name)
              {
                if (predicate == null || predicate(property))
                  return property;
              }
            }
            return null;
        }

        /// <summary>
        /// Inheriting classes should overload properties in the function when the information is requested.
        /// Otherwise all data will only be processed on the Construction of DynamicPropertyList.
        /// </summary>
        protected virtual void OnPropertiesRequested()
        {
        }

        /// <param name="modifiesDocument">Default value for ModifiesDocument</param>
        public DynamicPropertyList(bool modifiesDocument)
        {
            this.modifiesDocument = modifiesDocument;
        }

        public virtual bool ShowCategoryCollapsed(string categoryName)
        {
            return false;
        }
        public event PropertyDataEventHandler GetValue;
        public event PropertyDataEventHandler SetValue;

        /// <summary>
        /// Handlers run first and the getter delegate last, so a record with a getter delegate
        /// overrides whatever the handlers put in Value.
        /// </summary>
        public virtual void OnGetValue(PropertyDataEventArgs e)
        {
            if (GetValue != null)
            {
                GetValue(this, e);
            }
            if (e.PropertyData.GetterDelegate != null)
            {
                e.Value = e.PropertyData.GetterDelegate();
            }
        }

        public virtual void OnSetValue(PropertyDataEventArgs e)
        {
            if (SetValue != null)
            {
                SetValue(this, e);
            }
            // Handlers run before the setter delegate and can set SetterExecuted to keep it from
            // running; the handlers may also change Value before the delegate sees it.
            if (!e.SetterExecuted &&
                e.PropertyData.SetterDelegate != null)
            {
                e.PropertyData.SetterDelegate(e.Value);
            }
        }

        // ICustomTypeDescriptor methods

        // returns the collection of attributes for the object
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // Passing true skips custom type descriptors, so these lookups describe the class
            // itself instead of calling back into this ICustomTypeDescriptor.
            return TypeDescriptor.GetAttributes(this, true);
        }

        // returns the name of the class for this object
        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        // returns the name for this object
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        // returns the converter for this object
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        // returns the default event for this object
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        // no default property
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            // The grid gets no default property.
            return null;
        }

        // returns the editor
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        // returns the collection of events for this object
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        // returns the collection of events for this object
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        protected static List<PropertyDescriptor> ConvertPropertyDataToDescriptors(DynamicPropertyList parent, IList<PropertyData> properties)
        {
            // An empty or null list gives an empty descriptor list instead of null.
            List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
            if (null == properties || properties.Count < 1)
                return descriptors;

            foreach (PropertyData data in properties)
            {
                // Category, description, editor and converter attributes are added only for fields
                // that are not null, and the record's own attributes come after them.
                List<Attribute> attributes = new List<Attribute>();
                if (data.CategoryAttribute != null)
                    attributes.Add(new CategoryAttribute(data.CategoryAttribute));
                if (data.DescriptionAttribute != null)
                    attributes.Add(new DescriptionAttribute(data.DescriptionAttribute));
                if (data.EditorTypeName != null)
                    attributes.Add(new EditorAttribute(data.EditorTypeName, typeof(System.Drawing.Design.UITypeEditor)));
                if (data.ConverterTypeName != null)
                    attributes.Add(new TypeConverterAttribute(data.ConverterTypeName));
                if (data.Attributes != null)
                    attributes.AddRange(data.Attributes);

                descriptors.Add(new PropertyDataDescriptor(data, parent, data.Name, attributes.ToArray()));
            }
            return descriptors;
        }

        /// <summary>
        /// This Method looks through the dynamic property table to get the important attribute descriptions
        /// For displaying in the property grid
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Derived lists can rebuild their records here just before each request; the attribute
            // filter argument is not applied.
            OnPropertiesRequested();
            return new PropertyDescriptorCollection(ConvertPropertyDataToDescriptors(this, properties).ToArray());
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // Routes the parameterless form through the virtual overload with an empty filter.
            return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
        }

        // returns an object that contains the property described by the property
        // descriptor and pd
        // in our case, we just return this
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // The owner is always the list, which matches PropertyDataDescriptor ignoring its
            // component argument.
            return this;
        }

        // Call this helper function to append an attribute to the pdata
        protected static void AddPropertyAttribute(PropertyData data, Attribute attribute)
        {
            // A null record or null attribute is ignored; otherwise Attributes is replaced by the
            // array that ArrayHelper.AppendOrCreate returns.
            if (null == data)
                return;

            if (null == attribute)
                return;

            data.Attributes = OblaLio.Collections.ArrayHelper.AppendOrCreate(data.Attributes, attribute);
        }

        // Call this helper function to append an array of attributes to the PropertyData
        protected static void AddPropertyAttributes(PropertyData data, Attribute[] attributes)
        {
            if (null == data)
                return;

            // A null or empty array leaves the record unchanged.
            if (null == attributes || attributes.Length < 1)
                return;

            data.Attributes = OblaLio.Collections.ArrayHelper.AppendOrCreate(data.Attributes, attributes);
        }
    }

    /// <summary>
    /// A PropertyDescriptorProxy override GetEditor and DisplayName.
    /// </summary>
    public class PropertyDescriptorProxy : PropertyDescriptor
    {
        PropertyDescriptor original;
        string translatedName;

        /// <summary>
        /// The base copy keeps the original's name and uses the given attributes; a non-empty
        /// translated name then replaces both Name and DisplayName.
        /// </summary>
        public PropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes) : base(original, attributes)
        {
            this.original = original;
            translatedName = name;
        }

        public override string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.translatedName))
                    return this.translatedName;
                else
                    return base.DisplayName;
            }
        }

        public override Object GetEditor(System.Type editorBaseType)
        {
            object editor;
            // An EditorInstanceAttribute in this proxy's attributes takes precedence over the
            // editor lookup of the base descriptor.
            if (PropertyDataDescriptor.TryGetEditorFromEditorInstanceAttribute(this.AttributeArray, editorBaseType, out editor))
                return editor;

            return base.GetEditor(editorBaseType);
        }

        public override string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(this.translatedName))
                    return this.translatedName;
                else
                    return base.Name;
            }
        }

        public override bool CanResetValue(object component)
        {
            return this.original.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return this.original.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return this.original.GetValue(component);
        }

        public override bool IsReadOnly
        {
            // Read-only status comes from this proxy's attributes, not from the original
            // descriptor.
            get { return Attributes.Matches(ReadOnlyAttribute.Yes); }
        }

        public override Type PropertyType
        {
            get { return this.original.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            this.original.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            this.original.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return this.original.ShouldSerializeValue(component);
        }
    }

    //! <summary>
    //! A DynamicPropertyTable create a root where all the properties derive from.
    //! There are methods to add and remove properties.  Also allows the ability to get and set
    //! properties through a indexer.
    //! </summary>
    public class DynamicPropertyTable : DynamicPropertyList
    {
        /// <summary>
        /// Current values keyed by PropertyData.Name; a missing key reads as null.
        /// </summary>
        Hashtable propertiesHash;
        /// <summary>
        /// Holds the value each name had before its most recent write through SetValue.
        /// </summary>
        Hashtable oldPropertiesHash;

        public override String JournalIdentifier
        {
            get
            {
                return string.Empty;
            }
        }

        public Hashtable Values
        {
            get
            {
                return propertiesHash;
            }
            set
            {
                propertiesHash = value;
            }
        }

        public Hashtable OldValues
        {
            get
            {
                return oldPropertiesHash;
            }
            set
            {
                oldPropertiesHash = value;
            }
        }

        public DynamicPropertyTable(bool modifiesDocument) : base(modifiesDocument)
        {
            propertiesHash = new Hashtable();
            oldPropertiesHash = new Hashtable();

            // Hook up event handlers
            GetValue += new PropertyDataEventHandler(DynamicPropertyTable_GetValue);
            // These handlers do not set SetterExecuted, so a record's setter delegate also runs
            // after the table stores the value, and a getter delegate overrides the stored value
            // on reads.
            SetValue += new PropertyDataEventHandler(DynamicPropertyTable_SetValue);
        }

        private void DynamicPropertyTable_SetValue(object sender, PropertyDataEventArgs e)
        {
            // The old value must be copied before the new one overwrites it; a first write records
            // null as the old value.
            this.oldPropertiesHash[e.PropertyData.Name] = this.propertiesHash[e.PropertyData.Name];
            this.propertiesHash[e.PropertyData.Name] = e.Value;
        }

        private void DynamicPropertyTable_GetValue(object sender, PropertyDataEventArgs e)
        {
            e.Value = this.propertiesHash[e.PropertyData.Name];
        }

        public object this[string key]
        {
            get
            {
                return this.propertiesHash[key];
            }
            set
            {
                // Writes directly to the table, so OldValues, events and setter delegates are all
                // bypassed.
                this.propertiesHash[key] = value;
            }
        }
    }
};
#pragma warning restore 1591
