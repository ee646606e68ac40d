/*
 * Exposes one named custom document property, gathered from every document behind the current
 * selection, as rows in a property grid. The rows are a main descriptor plus separate name, type
 * and value fields. To read, the code maps the active window's selection to master parts and their
 * documents, collects the property with that name from each document, and combines the results
 * with PropertiesHelper.GetCommonValue. Edits are not applied directly: each SetValue fires a
 * shared journal action (EditCustomPropName, EditCustomPropValue or EditCustomPropType) with
 * string parameters. The static handlers then re-read the selection and run the rename, edit or
 * change-type command, so the same edit can be recorded and replayed. Whichever descriptor is
 * built first registers an action and its handler, and later ones find it by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Canvas;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Main row for one custom property. Its internal name is "#" plus the index, so index 3 gives
    /// "#3", and the field rows append "type", "value" or "name" to it, as in "#3type".
    /// </summary>
    class CustomDocumentPropertyDescriptor : PropertyDescriptor
    {
        public CustomDocumentPropertyDescriptor(string customPropertyName, int index)
            :base(String.Concat("#",index),null)
        {
            CustomDocumentPropertyName = customPropertyName;

            // Each action is first looked up by name, so however many descriptors are created, an
            // action gets its handler attached only when it is first added. The handlers are the
            // static methods on the field classes, whose constructors register the same actions in
            // the same way.
            nameEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropName") as JournalExecutableAction;
            if (nameEditJournalAction == null)
            {
                nameEditJournalAction = new JournalExecutableAction("EditCustomPropName", false);
                nameEditJournalAction.Execute += new JournalActionEventHandler(CustomDocumentPropertyNameField.nameEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(nameEditJournalAction);
            }

            valueEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropValue") as JournalExecutableAction;
            if (valueEditJournalAction == null)
            {
                valueEditJournalAction = new JournalExecutableAction("EditCustomPropValue", false);
                valueEditJournalAction.Execute += new JournalActionEventHandler(CustomDocumentPropertyValueField.valueEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(valueEditJournalAction);
            }

            typeEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropType") as JournalExecutableAction;
            if (typeEditJournalAction == null)
            {
                typeEditJournalAction = new JournalExecutableAction("EditCustomPropType", false);
                typeEditJournalAction.Execute += new JournalActionEventHandler(CustomDocumentPropertyTypeField.typeEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(typeEditJournalAction);
            }

  
        }
        /// <summary>
        /// Places the row under the custom-properties category and gives it
        /// CustomPropertyOptionsConverter, which supplies its sub-rows.
        /// </summary>
        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(
                new CategoryAttribute(Properties.Resources.CustomDocumentProperties),
                new TypeConverterAttribute(typeof(CustomPropertyOptionsConverter)),
                new DescriptionAttribute(String.Empty)
                );
            }
        }
        public override bool CanResetValue(object component)
        {
            return true;
        }
        public String CustomDocumentPropertyName {get; private set;}
        /// <summary>
        /// Walks from the active window's selection to masters, then parts, then documents, and
        /// returns the empty collection at the first step that yields nothing. From each document
        /// it takes only the first property whose name matches exactly (ordinal ==) and gathers the
        /// matches in a Set.
        /// </summary>
        public static ICollection<CustomDocumentProperty> GetCustomDocumentPropertiesByName(string customPropertyName)
        {
            ICollection<IEvaluation> array1 = ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection;
            if (array1 == null || array1.Count < 1)
                return EmptyCollection<CustomDocumentProperty>.Default; 
            // Selected occurrences are replaced by their masters before parts are looked up.
            array1 = Occurrence.GetMasters(array1);

            ICollection<IPart> components = PartComponentPropertiesProxy.GetTargetParts(array1);
            if (components == null || components.Count < 1)
                return EmptyCollection<CustomDocumentProperty>.Default;
            ICollection<IDocument> docs = PartComponentPropertiesProxy.GetTargetDocuments(components);
            if (docs == null || docs.Count < 1)
                return EmptyCollection<CustomDocumentProperty>.Default;
            Set<CustomDocumentProperty> properties = new Set<CustomDocumentProperty>();
            foreach (IDocument doc in docs)
            {
                
                foreach (CustomDocumentProperty customDocProp in doc.CustomProperties.Properties)
                {
                    if (customDocProp.Name == customPropertyName)
                    {
                        properties.Add(customDocProp);
                        break;
                    }
                }
                

            }
            return properties;
        }

        /// <summary>
        /// Recomputed from the live selection on every read. Nothing is cached, so each grid query
        /// sees the current selection.
        /// </summary>
        public ICollection<CustomDocumentProperty> CustomDocumentProperties
        {
            get
            {
                return GetCustomDocumentPropertiesByName(CustomDocumentPropertyName);
            }
        }
        public override Type ComponentType
        {
            get {return typeof(CustomDocumentProperty);}
            
        }
        public override Type PropertyType
        {
            get
            {
                // GetCommonValue is applied to the properties' Type values. When it yields no
                // Type, the cast gives null and the row falls back to object.
                Type t = PropertiesHelper.GetCommonValue(CustomDocumentProperties, a=>a.Type) as Type;
                if (t != null)
                    return t;
                return typeof(object);
            }
        }
        public override string DisplayName
        {
            get { return CustomDocumentPropertyName; }
        }
        /// <summary>
        /// Unwraps each matched property to its typed Value (number, bool, date or text) before
        /// combining. A property of any other subtype is passed on as the property object itself.
        /// </summary>
        public object GetRawValue()
        {
            return PropertiesHelper.GetCommonValue(CustomDocumentProperties, a =>
            {               
                CustomDocumentNumberProperty numberProp = a as CustomDocumentNumberProperty;
                if (numberProp != null)
                    return numberProp.Value;
                CustomDocumentBoolProperty boolProp = a as CustomDocumentBoolProperty;
                if (boolProp != null)
                    return boolProp.Value;
                CustomDocumentDateProperty dateProp = a as CustomDocumentDateProperty;
                if (dateProp != null)
                    return dateProp.Value;
                CustomDocumentTextProperty textProp = a as CustomDocumentTextProperty;
                if (textProp != null)
                    return textProp.Value;
                return a;
            });
        }
        public override object GetValue(object component)
        {   
            object value = GetRawValue() ;
            // For bool rows the combined value is turned into text with BooleanConverter. A null
            // from either path becomes an empty string, so the grid shows a blank cell.
            if (PropertyType == typeof(bool))
            {
                BooleanConverter c = new BooleanConverter();
               
                value = c.ConvertToString(value);
                if (value == null)
                    return "";
                return value;
            }
            else if (value == null)
                return "";
            return value;
        }
        /// <summary>
        /// Shared action registered under EditCustomPropValue. SetValue sends edits through it
        /// instead of changing the documents itself.
        /// </summary>
        JournalExecutableAction valueEditJournalAction; 
   
        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override void ResetValue(object component)
        {
        }
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }       
        JournalExecutableAction nameEditJournalAction;   

        JournalExecutableAction typeEditJournalAction;
        /// <summary>
        /// Sends the property name and the value as text as two parameters.
        /// valueEditCommand_Execute reads them back as Parameters[0] and Parameters[1].
        /// </summary>
        public override void SetValue(object component, object value)
        {              
            if (valueEditJournalAction == null)
                return;
            valueEditJournalAction.OnExecute(new string[] { CustomDocumentPropertyName, value.ToString() });

         
        }
    }
    /// <summary>
    /// Row that shows and changes the data type of the property. Its choices are the four type
    /// names from CustomTypeNameConverter.
    /// </summary>
    class CustomDocumentPropertyTypeField : PropertyDescriptor
    {
        readonly CustomDocumentPropertyDescriptor descriptor;
        readonly JournalExecutableAction typeEditJournalAction;             
        public CustomDocumentPropertyTypeField(CustomDocumentPropertyDescriptor descriptor)
            : base(descriptor.Name + "type", null)
        {
            this.descriptor = descriptor;
            typeEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropType") as JournalExecutableAction;
            if (typeEditJournalAction == null)
            {
                typeEditJournalAction = new JournalExecutableAction("EditCustomPropType", false);
                typeEditJournalAction.Execute += new JournalActionEventHandler(typeEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(typeEditJournalAction);
            }
        }
        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(new TypeConverterAttribute(typeof(CustomTypeNameConverter)));
            }
        }
        public override bool CanResetValue(object component)
        {
            return true;
        }
        
        public override Type ComponentType
        {
            get { return typeof(CustomDocumentProperty); }

        }
        public override string DisplayName
        {
            get { return Properties.Resources.TypeProperty; }
        }
        public override object GetValue(object component)
        {
            // Maps each property's Type to its localized name, and any type outside the four shows
            // as text.
            return PropertiesHelper.GetCommonValue(descriptor.CustomDocumentProperties, a =>
            {
                if (a.Type == typeof(string))
                    return Properties.Resources.TextType;
                if (a.Type == typeof(double))
                    return Properties.Resources.NumberType;
                if (a.Type == typeof(bool))
                    return Properties.Resources.BoolType;
                if (a.Type == typeof(DateTime))
                    return Properties.Resources.DateType;
                return Properties.Resources.TextType;
            });

        }        

        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }
        public override void ResetValue(object component)
        {
        }       
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }      
        /// <summary>
        /// Choosing the type the property already has returns early, so no journal entry is
        /// written. Otherwise the journal gets the name, the chosen type name and the main row's
        /// current value as text, and the handler uses that value to seed the converted property.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            if (typeEditJournalAction == null)
                return;

            String tn = value as string;
            if (tn == Properties.Resources.NumberType && descriptor.PropertyType == typeof(double))
                return;
            if (tn == Properties.Resources.BoolType && descriptor.PropertyType == typeof(bool))
                return;
            if (tn == Properties.Resources.DateType && descriptor.PropertyType == typeof(DateTime))
                return;
            if (tn == Properties.Resources.TextType && descriptor.PropertyType == typeof(string))
                return;
            typeEditJournalAction.OnExecute(new string[] { descriptor.CustomDocumentPropertyName, value as string,
                                                           descriptor.GetValue(null).ToString() });
        }

        /// <summary>
        /// Replays a type change. It needs at least the name and the type; the old value in the
        /// third parameter is optional and defaults to an empty string.
        /// </summary>
        public static void typeEditCommand_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 2)
                return;
            ICollection<IEvaluation> array1 = ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection;
            if (array1 == null || array1.Count < 1)
                return;
            array1 = Occurrence.GetMasters(array1);
            ICollection<IPart> components = PartComponentPropertiesProxy.GetTargetParts(array1);
            if (components == null || components.Count < 1)
                return;
            Set<IDocument> docs = new Set<IDocument>();

            string type = e.Parameters[1];
            string oldValue = String.Empty;
            if (e.Parameters.Length > 2)
                oldValue = e.Parameters[2];

            
            CustomDocumentProperty newProp = null;
            CustomDocumentProperty foundProp = null;

            string name = e.Parameters[0];            
            double newNumber = 0f;
            bool newBool = false;
            DateTime newDate = DateTime.MinValue;
            string newText = String.Empty;

            // The old value is parsed once for the target type, and a failed parse falls back to
            // 0, true or the current time. For example "abc" changed to a number becomes 0, and an
            // empty string changed to a bool becomes true. Any other type name, including one
            // outside the four, makes a text property that keeps the old value as it is.
            if (type == Properties.Resources.NumberType)
            {
                try
                {
                    newNumber = double.Parse(oldValue);
                }
                catch (Exception)
                {
                    newNumber = 0f;
                }
            }
            else if (type == Properties.Resources.BoolType)
            {
                try
                {
                    newBool = bool.Parse(oldValue);
                }
                catch (Exception)
                {
                    newBool = true;
                }
            }
            else if (type == Properties.Resources.DateType)
            {
                try
                {
                    newDate = DateTime.Parse(oldValue);
                }
                catch (Exception)
                {
                    newDate = DateTime.Now;
                }
            }
            else
                newText = oldValue;

            // The docs set groups parts by document, so a document shared by several selected
            // parts is changed once, through the first of those parts seen. Documents with no
            // settings, or with no property of that name, are skipped.
            foreach (IPart component in components)
            {
                foundProp = null;
                newProp = null;
                IDocument doc = component.Context.Document;
                
                if (!docs.Contains(doc))
                {
                    docs.Add(doc);                   
                    IDocumentSettings opsettings = DocumentSettings.GetDocumentSettings(component);
                    if (opsettings != null)
                    {                       
                        //check for prop name
                        if (opsettings.TryFindCustomPropertyByName(name,
                            out foundProp))
                        {
                            // A new property of the target type with the same name is built for
                            // each document. ChangeCustomPropertyTypeCommand then swaps it in for
                            // the found one.
                            if (type == Properties.Resources.NumberType)
                            {
                                newProp = new CustomDocumentNumberProperty(name);
                                (newProp as CustomDocumentNumberProperty).Value = newNumber;
                            }
                            else if (type == Properties.Resources.BoolType)
                            {
                                newProp = new CustomDocumentBoolProperty(name);
                                (newProp as CustomDocumentBoolProperty).Value = newBool;
                            }
                            else if (type == Properties.Resources.DateType)
                            {
                                newProp = new CustomDocumentDateProperty(name);
                                (newProp as CustomDocumentDateProperty).Value = newDate;
                            }
                            else
                            {
                                newProp = new CustomDocumentTextProperty(name);
                                (newProp as CustomDocumentTextProperty).Value = newText;
                            }

                            ChangeCustomPropertyTypeCommand.Execute(component, foundProp, newProp);
                        }
                    }
                }

            }

        }
    }
    /// <summary>
    /// Row for the property's value. It reuses the main descriptor's lookup and type, but its own
    /// edits go through the same EditCustomPropValue action.
    /// </summary>
    class CustomDocumentPropertyValueField : PropertyDescriptor
    {
        readonly CustomDocumentPropertyDescriptor descriptor;
        readonly JournalExecutableAction valueEditJournalAction;
        public CustomDocumentPropertyValueField(CustomDocumentPropertyDescriptor descriptor)
            : base(descriptor.Name + "value", null)
        {
            this.descriptor = descriptor;
            valueEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropValue") as JournalExecutableAction;
            if (valueEditJournalAction == null)
            {
                valueEditJournalAction = new JournalExecutableAction("EditCustomPropValue", false);
                valueEditJournalAction.Execute += new JournalActionEventHandler(valueEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(valueEditJournalAction);
            }
        }
        public override bool CanResetValue(object component)
        {
            return true;
        }
        
        public override Type ComponentType
        {
            get { return typeof(CustomDocumentProperty); }

        }
        public override string DisplayName
        {
            get { return Properties.Resources.ValueProperty; }
        }
        /// <summary>
        /// Returns the raw typed value rather than the main row's string form, so the grid edits it
        /// as PropertyType.
        /// </summary>
        public override object GetValue(object component)
        {            
            return descriptor.GetRawValue();       
        }        

        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override Type PropertyType
        {
            get
            {
                return descriptor.PropertyType;
            }
        }
        /// <summary>
        /// Bool rows get BooleanConverter, so the grid offers true and false. Other types keep the
        /// base attributes.
        /// </summary>
        public override AttributeCollection Attributes
        {
            get
            {
                if(PropertyType == typeof(bool))
                    return new AttributeCollection(new TypeConverterAttribute(typeof(BooleanConverter)));
                return base.Attributes;
            }
        }
        public override void ResetValue(object component)
        {
        }       
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }      
        /// <summary>
        /// The value is journaled as text, so a number or date must survive ToString and the later
        /// parse in the edit command.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            if (valueEditJournalAction == null)
                return;

            valueEditJournalAction.OnExecute(new string[] {descriptor.CustomDocumentPropertyName, value.ToString() });
        }

        /// <summary>
        /// With only a name given, the new value is an empty string. The value always stays a
        /// string here, and all selected master parts are passed to EditCustomPropertyCommand as
        /// they are, with no grouping by document as in the type handler.
        /// </summary>
        public static void valueEditCommand_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 1)
                return;           
            object newValue = String.Empty;
            if (e.Parameters.Length >= 2)
                newValue = e.Parameters[1];
          
            ICollection<IEvaluation> array1 = ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection;
            if (array1 == null || array1.Count < 1)            
                return;
            array1 = Occurrence.GetMasters(array1);

            ICollection<IPart> components = PartComponentPropertiesProxy.GetTargetParts(array1);
            if (components == null || components.Count < 1)
                return;

            EditCustomPropertyCommand.Execute(components, e.Parameters[0],
                                              newValue);

        }
    }
    /// <summary>
    /// Row that shows and renames the property. The old name comes from the main descriptor, and
    /// the new one is sent through EditCustomPropName.
    /// </summary>
    class CustomDocumentPropertyNameField : PropertyDescriptor
    {
        readonly CustomDocumentPropertyDescriptor descriptor;
        readonly JournalExecutableAction nameEditJournalAction;
        public CustomDocumentPropertyNameField(CustomDocumentPropertyDescriptor descriptor)
            : base(descriptor.Name + "name", null)
        {          
            this.descriptor = descriptor;
            nameEditJournalAction = JournalManager.Instance.JournalActionManager.FindName("EditCustomPropName") as JournalExecutableAction;
            if (nameEditJournalAction == null)
            {
                nameEditJournalAction = new JournalExecutableAction("EditCustomPropName", false);
                nameEditJournalAction.Execute += new JournalActionEventHandler(nameEditCommand_Execute);
                JournalManager.Instance.JournalActionManager.Add(nameEditJournalAction);
            }
        }  
     
        public override bool CanResetValue(object component)
        {
            return true;
        }
        
        public override Type ComponentType
        {
            get { return typeof(CustomDocumentProperty); }

        }
        public override string DisplayName
        {
            get { return Properties.Resources.NameProperty; }
        }
        public override object GetValue(object component)
        {            
            // The main descriptor's display name is the property name it was built with.
            return descriptor.DisplayName;        
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }
        public override void ResetValue(object component)
        {
        }       
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }      
        /// <summary>
        /// Journals the old and the new name. A value that is not a string becomes a null second
        /// parameter.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            if (nameEditJournalAction == null)
                return;

            nameEditJournalAction.OnExecute(new string[] { 
                descriptor.CustomDocumentPropertyName, value as string });
        }

        /// <summary>
        /// Requires both the old and the new name. The rename runs on the active window for all
        /// selected master parts.
        /// </summary>
        public static void nameEditCommand_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 2)
                return;
            ICollection<IEvaluation> array1 = ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection;
            if (array1 == null || array1.Count < 1)
                return;
            array1 = Occurrence.GetMasters(array1);

            ICollection<IPart> components = PartComponentPropertiesProxy.GetTargetParts(array1);
            if (components == null || components.Count < 1)
                return;
            RenameCustomPropertyCommand.Execute(InteractionWindow.ActiveWindow, e.Parameters[0],
                                                e.Parameters[1], components);

        }
    }
}
