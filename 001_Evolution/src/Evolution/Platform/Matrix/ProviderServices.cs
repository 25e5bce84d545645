/*
 * Holds assembly names and boot service descriptors and renders them as an indented listing, with
 * a header line, then each assembly name and each service's ToString under its own heading.
 */
using System.Linq;
using JalveTix.Types.Platform.Matrix;
using System.Text;

namespace Evolution.Platform.Matrix
{
    public class ProviderServices
    {
        public string[] AssemblyNames { get; set; }
        public MatrixServiceDescriptor[] BootServices { get; set; }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ProviderServices:");
            sb.AppendLine("  assemblies: ");
            // ToString expects both arrays to be set; with AssemblyNames {"A","B"} and no services
            // it prints the header, two indented names and an empty services section.
            for (int i = 0; i < AssemblyNames.Count(); i++)
            {
                var asmbly_name = AssemblyNames.ElementAt(i);
                sb.AppendFormat("    {0}", asmbly_name);
                sb.AppendLine();
            }
            sb.AppendLine("  services: ");
            for (int i = 0; i < BootServices.Count(); i++)
            {
                var env_name = BootServices.ElementAt(i).ToString();
                sb.AppendFormat("    {0}", env_name);
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }


}
