/*
 * Tags a string property of a record model with the name of the station whose virtual number it
 * holds; the name is fixed at construction.
 */
namespace Application.Share.Attributes
{
    /// <summary>
    /// 工位虚拟号属性，Description为工位名
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VirDescriptionAttribute : Attribute
    {
        public string Description { get; }

        public VirDescriptionAttribute(string description)
        {
            Description = description;
        }
    }
}
