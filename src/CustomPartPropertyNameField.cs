/*
 * Property-grid row that shows and renames a custom user attribute. The grid label is the
 * localized name resource, and the cell shows the name the row was built with. Setting a new value
 * runs UserAttributeNameCommand on the whole attribute collection through the current session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio
{
    class CustomPartPropertyNameField : PropertyDescriptor
    {    
        ICollection<ICustomUserAttribute> attributes;       
        string name;
        public CustomPartPropertyNameField(ICollection<ICustomUserAttribute> attributes, string name)
            : base(Properties.Resources.NameProperty, new Attribute[] { })
        {
            this.attributes = attributes;
            this.name = name;
        }  
     
        public override bool CanResetValue(object component)
        {
            return true;
        }
        public override Type ComponentType
        {
            get { return typeof(ICustomUserAttribute); }

        }
        public override object GetValue(object component)
        {            
            return name;        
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
        public override void SetValue(object component, object value)
        {
            // Null, non-string and empty values are ignored, so the name cannot be cleared from
            // the grid.
            if (value is string && !string.IsNullOrEmpty((value as string)))
            {
                Session.Current.ExecuteCommand(new UserAttributeNameCommand(attributes, (string)value));
            }
        }
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
