/*
 * Holds a node name, which B_Node.GetNodeXML fills from ET_Node.
 */
namespace EvreTix.Model
{
    public class M_Node
    {
        public string NodeName { get; set; }
    }
}
