namespace MyProject.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The resource class of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MyProject.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// A blank placeholder picture: the round tiles' default background.
        /// </summary>
        internal static Bitmap image1
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("image1");
            }
        }
    }
}
