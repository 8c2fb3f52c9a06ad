using System;
using System.Xml.Linq;
using DO.Clustering;

namespace DO.Clustering.Example
{
    /// <summary>
    /// Does the workflow host's part for the "Cluster Doc" step: creates it, hands it the saved
    /// settings and results named on the command line, and prints the XML the host would save.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            DocumentClusteringComponent component = new DocumentClusteringComponent();
            Console.WriteLine("ComponentID: " + component.ComponentID);
            Console.WriteLine("ComponentName: " + component.ComponentName);
            Console.WriteLine("Description: " + component.Description);
            Console.WriteLine("ComponentIconName: " + component.ComponentIconName);
            Console.WriteLine("ComponentImageName: " + component.ComponentImageName);

            foreach (string path in args)
            {
                XElement xe = XElement.Load(path);
                if (xe.Name == "Instruction")
                    component.Instruction = component.Instruction.Instantiate(xe);
                else
                    component.Output = component.Output.Instantiate(xe);
            }

            Console.WriteLine(component.Instruction.Serialize());
            Console.WriteLine(component.Output.Serialize());
        }
    }
}
