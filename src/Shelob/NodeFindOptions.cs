/*
 * Plain holder of four string criteria for finding a node: id, name, tag and path.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public class NodeFindOptions
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Tag { get; set; }

        public string Path { get; set; }
    }
}
