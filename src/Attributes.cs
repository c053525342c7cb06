/*
 * Supplies property-grid display names, descriptions and categories from string resources instead
 * of fixed text. Each attribute keeps the resource key given to its constructor and looks it up
 * through the strings resource manager when its text is read, so the result follows the UI culture
 * in effect at that moment.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace puzzle_generator
{
    [Serializable]
    class LocalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        private readonly string resourceName;

        // Constructor
        public LocalizedDisplayNameAttribute (string resourceName)
        {
            this.resourceName = resourceName;
        }

        // Access localized caption string
        public override string DisplayName
        {
            get
            {
                // GetString returns null for a key with no resource, so an unknown key yields a
                // null display name rather than the key itself.
                return (strings.ResourceManager.GetString(this.resourceName));
            }
        }
    }

    [Serializable]
    class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private readonly string resourceName;

        // Constructor
        public LocalizedDescriptionAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        // Access localized caption string
        public override string Description
        {
            get
            {
                // Same lookup as the display name, so an unknown key gives a null description.
                return (strings.ResourceManager.GetString(this.resourceName));
            }
        }
    }


    [Serializable]
    class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        // Ressource name
        private readonly string resourceName;


        // Constructor
        public LocalizedCategoryAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }


        // Access localized category string
        protected override string GetLocalizedString(string value)
        {
            // The value argument supplied by the base class is ignored; the category text always
            // comes from the key stored in this instance.
            return (strings.ResourceManager.GetString(this.resourceName));
        }
    }
}
