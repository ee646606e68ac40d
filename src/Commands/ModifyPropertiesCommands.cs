/*
 * Three journaled commands change the custom user attributes on parts: their type, their name or
 * their value. Each has a static Execute that reads a two-string XML array and gathers every
 * ICustomUserAttribute child of the given parts whose Name equals the first string. It runs the
 * command through the session only when at least one attribute matched. Signature writes the same
 * two-string array back, built from the first attribute, so its output has the shape Execute
 * parses. Only Apply does work; the other ICommand steps are empty and IsAborted is always false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    #region UserAttributeTypeCommand
    /// <summary>
    /// Changes the type of each collected attribute, either to a bare Type or by converting it to a
    /// supplied value.
    /// </summary>
    public class UserAttributeTypeCommand : ICommand, ICommandBase, IJournalCommand
    {
        ICollection<ICustomUserAttribute> attributes;
        Type newType;
        object value;

        public UserAttributeTypeCommand(ICollection<ICustomUserAttribute> attributes, Type newType)
        {
            this.attributes = attributes;
            this.newType = newType;
            this.value = null;
        }

        /// <summary>
        /// Takes the type from the value itself, so a value of 2.5 gives typeof(double), and Apply
        /// then passes the value rather than the type.
        /// </summary>
        public UserAttributeTypeCommand(ICollection<ICustomUserAttribute> attributes, object value)
        {
            this.attributes = attributes;
            this.newType = value.GetType();
            this.value = value;
        }

        #region ICommand Members

        public string Name
        {
            get
            {
                return CustomUserAttributeHelper.UserAttributeValueCommandName;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ICustomUserAttribute attribute in attributes)
            {
                // A non-null value, set only by the second constructor, selects the value overload
                // of ChangeType; otherwise only the type is changed.
                if (value != null)
                {
                    CustomUserAttributeHelper.ChangeType(attribute, value);
                }
                else
                {
                    CustomUserAttributeHelper.ChangeType(attribute, newType);
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
        #endregion

        public static void Execute(IEnumerable<IPart> parts, string xml)
        {
            string[] strings = XmlNoNamespaceWriter.FromXmlString<string[]>(xml);
            Type type;
            // Maps the second string to a type; for example {"Weight", "date"} selects DateTime.
            // Any keyword other than string, double, bool or date makes the whole call return
            // without doing anything.
            if (strings[1] == "string")
                type = typeof(string);
            else if (strings[1] == "double")
                type = typeof(double);
            else if (strings[1] == "bool")
                type = typeof(bool);
            else if (strings[1] == "date")
                type = typeof(DateTime);
            else
                return;

            string name = strings[0];
            ICollection<ICustomUserAttribute> attributes =
                new List<ICustomUserAttribute>();
            foreach (IPart part in parts)
            {
                foreach (ICustomUserAttribute customAtt in part.GetChildren<ICustomUserAttribute>())
                {
                    if (customAtt.Name == name)
                        attributes.Add(customAtt);
                }
            }
            // An empty match list creates no command, so nothing is executed.
            if (attributes.Count > 0)
                Session.Current.ExecuteCommand(new UserAttributeTypeCommand(attributes, type));
        }

        public string Signature
        {
            get
            {
                string sType;
                // Inverse of the keyword mapping in Execute, and a type outside the four yields an
                // empty signature. The signature holds only the name and keyword, not any value
                // given to the second constructor.
                if (newType == typeof(string))
                    sType = "string";
                else if (newType == typeof(double))
                    sType = "double";
                else if (newType == typeof(bool))
                    sType = "bool";
                else if (newType == typeof(DateTime))
                    sType = "date";
                else
                    return "";
                foreach (ICustomUserAttribute attribute in attributes) // just check the first one
                {
                    return XmlNoNamespaceWriter.ToXmlString(
                        new string[] { attribute.Name, sType }, null);
                }
                return "";
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }

    }
    #endregion

    #region UserAttributeNameCommand
    /// <summary>
    /// Renames every collected attribute to newName.
    /// </summary>
    public class UserAttributeNameCommand : ICommand, ICommandBase, IJournalCommand
    {
        ICollection<ICustomUserAttribute> attributes;
        string newName;

        public UserAttributeNameCommand(ICollection<ICustomUserAttribute> attributes, String newName)
        {
            this.attributes = attributes;
            this.newName = newName;
        }


        #region ICommand Members

        public string Name
        {
            get
            {
                return CustomUserAttributeHelper.UserAttributeValueCommandName;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ICustomUserAttribute attribute in attributes)
            {
                attribute.Name = newName;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
        #endregion

        public static void Execute(IEnumerable<IPart> parts, string xml)
        {
            string[] strings = XmlNoNamespaceWriter.FromXmlString<string[]>(xml);
            string name = strings[0];
            // strings[0] is the current name used for matching, and strings[1] is the name to give
            // the matched attributes.
            string newName = strings[1];
            ICollection<ICustomUserAttribute> attributes =
                new List<ICustomUserAttribute>();
            foreach (IPart part in parts)
            {
                foreach (ICustomUserAttribute customAtt in part.GetChildren<ICustomUserAttribute>())
                {
                    if (customAtt.Name == name)
                        attributes.Add(customAtt);
                }
            }
            if (attributes.Count > 0)
                Session.Current.ExecuteCommand(new UserAttributeNameCommand(attributes, newName));
        }

        public string Signature
        {
            get
            {
                // Reads the first attribute's Name at the moment of reading, so the signature
                // shows the old name only if it is read before Apply has renamed the attribute.
                foreach (ICustomUserAttribute attribute in attributes)
                {
                    return XmlNoNamespaceWriter.ToXmlString(
                        new string[] { attribute.Name, newName }, null); // just check the first one
                }
                return "";
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }

    }
    #endregion

    #region UserAttributeValueCommand
    /// <summary>
    /// Sets a new value on every collected attribute through TryChangeValue.
    /// </summary>
    public class UserAttributeValueCommand : ICommand, ICommandBase, IJournalCommand
    {
        ICollection<ICustomUserAttribute> attributes;
        object newValue;

        public UserAttributeValueCommand(ICollection<ICustomUserAttribute> attributes, object newValue)
        {
            this.attributes = attributes;
            this.newValue = newValue;
        }


        #region ICommand Members

        public string Name
        {
            get
            {
                return CustomUserAttributeHelper.UserAttributeValueCommandName;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ICustomUserAttribute attribute in attributes)
            {
                CustomUserAttributeHelper.TryChangeValue(attribute, newValue);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
        #endregion

        public static void Execute(IEnumerable<IPart> parts, string xml)
        {
            string[] strings = XmlNoNamespaceWriter.FromXmlString<string[]>(xml);
            string name = strings[0];
            // The value travels as text, so a command built here always carries a string value,
            // whatever the attribute's type.
            string newValue = strings[1];
            ICollection<ICustomUserAttribute> attributes =
                new List<ICustomUserAttribute>();
            foreach (IPart part in parts)
            {
                foreach (ICustomUserAttribute customAtt in part.GetChildren<ICustomUserAttribute>())
                {
                    if (customAtt.Name == name)
                        attributes.Add(customAtt);
                }
            }
            if (attributes.Count > 0)
                Session.Current.ExecuteCommand(new UserAttributeValueCommand(attributes, newValue));
        }

        public string Signature
        {
            get
            {
                // Uses the first attribute that is not deleted and writes newValue as its
                // ToString() text. If every attribute is deleted or there are none, the signature
                // is empty.
                foreach (ICustomUserAttribute attribute in attributes)
                {
                    if (!attribute.IsDeleted)
                    {
                        return XmlNoNamespaceWriter.ToXmlString(
                            new string[] { attribute.Name, newValue.ToString() }, null);
                    }
                }
                return "";
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
    #endregion
}
