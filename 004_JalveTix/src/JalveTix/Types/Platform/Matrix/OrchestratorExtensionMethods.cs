/*
 * Three ToHTML extension methods turn a container descriptor, a single service instance, or a
 * group of service instances into HTML table markup, returned as one string built by repeated
 * concatenation. Each table uses fixed layout and inline row styles, with bold label cells beside
 * value cells. Optional values are checked for null and their rows left out, while value-type
 * fields are always written. The methods share no state, and each returns a self-contained
 * fragment.
 */
using System.Net;
using JalveTix.Types.Platform.ServiceDiscovery;

namespace JalveTix.Types.Platform.Matrix
{
	/// <summary>
	/// Builds HTML tables for the orchestrator views. Values go into the markup as they are, with
	/// no HTML encoding, except in the service instance tables.
	/// </summary>
	public static class OrchestratorExtensionMethods
	{
		/// <summary>
		/// Returns one table describing the container: its id, the module descriptor's settings,
		/// each service with its parameters, then IsStarted, ConfigName, Folder and ProcessId.
		/// container and its MatrixModuleDescriptor must be non-null, and so must Services and each
		/// service's ServiceParameters, since all are dereferenced or enumerated without a check.
		/// </summary>
		public static string ToHTML(this ExtendedMatrixContainerDescriptor container)
		{
			var sbtxtPart1 = "<table cellpadding=\"5\" cellspacing=\"0\" border=\"0\" style=\"padding-left:50px; table-layout: fixed; width: 100%;\">";
			// This row of empty cells fixes the three column widths: a 15px spacer, a 180px label
			// column, and the rest for values. Under table-layout: fixed the browser takes column
			// widths from the first row, so without this row the label rows, which span two
			// columns, would leave the columns split evenly.
			sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"width: 15px;\"></td><td style=\"vertical-align: top; width: 180px; \"></td><td></td></tr>";
			// ContainerId is a Guid, so ToString gives the 36-character hyphenated form; the
			// paragraph with word-wrap lets it break inside the fixed-width value column.
			sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"vertical-align: top; font-weight: bold;\"> ContainerID </td><td><p style=\"white-space:normal; word-wrap: break-word;\">" + container.ContainerId.ToString() + "</p></td></tr>";
			if (container.MatrixModuleDescriptor.ModuleName != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> ModuleName </td><td>" + container.MatrixModuleDescriptor.ModuleName.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.UseNewProcess != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> UseNewProcess </td><td>" + container.MatrixModuleDescriptor.UseNewProcess.ToString() +  "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.CurrentPath != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> CurrentPath </td><td>" + container.MatrixModuleDescriptor.CurrentPath.ToString() + "</td></tr>";
			}
			// StartType has no null check, so its row is always written.
			sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> StartType </td><td>" + container.MatrixModuleDescriptor.StartType.ToString() + "</td></tr>";
			if (container.MatrixModuleDescriptor.LogLevel != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> LogLevel </td><td>" + container.MatrixModuleDescriptor.LogLevel.ToString() +  "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.MaxLogNum != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> MaxLogNum </td><td>" + container.MatrixModuleDescriptor.MaxLogNum.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.LogBytes != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> LogBytes </td><td>" + container.MatrixModuleDescriptor.LogBytes.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.AppDomainConfigurationFile != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> AppDomainConfigurationFile </td><td>" + container.MatrixModuleDescriptor.AppDomainConfigurationFile.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.RegistryConnectionString != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> RegistryConnectionString </td><td>" + container.MatrixModuleDescriptor.RegistryConnectionString.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.BaseUri != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> BaseUri </td><td>" + container.MatrixModuleDescriptor.BaseUri.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.MetricsUri != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> MetricsUri </td><td>" + container.MatrixModuleDescriptor.MetricsUri.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.ContainerHostFilename != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> ContainerHostFilename </td><td>" + container.MatrixModuleDescriptor.ContainerHostFilename.ToString() + "</td></tr>";
			}
			if (container.MatrixModuleDescriptor.Settings != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> Settings </td><td>" + container.MatrixModuleDescriptor.Settings.ToString() + "</td></tr>";
			}

			// Each service writes its own bold Services header row before its details, so a module
			// with three services shows three header rows. The detail rows below use the spacer
			// cell to sit indented under that header.
			foreach (var item in container.MatrixModuleDescriptor.Services)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td  colspan=\"2\" style=\"font-weight: bold;\"> Services </td><td></td></tr>";
				if (item.ServiceName != null)
				{
					sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"width: 15px;\"></td><td style=\"font-weight: bold; width: 180px;\"> ServiceName </td><td>" + item.ServiceName.ToString() + "</td></tr>";
				}
				if (item.AssemblyName != null)
				{
					sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"width: 15px;\"></td><td style=\"font-weight: bold; width: 180px;\"> AssemblyName </td><td>" + item.AssemblyName.ToString() + "</td></tr>";
				}
				foreach (var serviceParameter in item.ServiceParameters)
				{
					// Each parameter key becomes a bold label with its value beside it, one row
					// per dictionary entry, in the dictionary's enumeration order.
					sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"width: 15px;\"></td><td style=\"font-weight: bold; width: 180px;\"> " + serviceParameter.Key + " </td><td>" + serviceParameter.Value + "</td></tr>";
				}
				// Timeout is a nullable TimeSpan, and ToString on a Nullable with no value returns
				// an empty string, so this length test drops the row when Timeout is null. A value
				// of 30 seconds prints 00:00:30.
				if (item.Timeout.ToString().Length > 0)
				{
					sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"width: 15px;\"></td><td style=\"font-weight: bold; width: 180px;\"> Timeout </td><td>" + item.Timeout.ToString() +  "</td></tr>";
				}
			}

			// IsStarted prints as True or False; both it and ProcessId are value types and always
			// get a row.
			sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> IsStarted </td><td>" + container.IsStarted.ToString() + "</td></tr>";
			if (container.ConfigName != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> ConfigName </td><td>" + container.ConfigName.ToString() + "</td></tr>";
			}
			if (container.Folder != null)
			{
				sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> Folder </td><td>" + container.Folder.ToString() + "</td></tr>";
			}
			sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td colspan=\"2\" style=\"font-weight: bold;\"> ProcessId </td><td>" + container.ProcessId.ToString() + "</td></tr>";
			sbtxtPart1 += "</table>";
			return sbtxtPart1;
		}

        /// <summary>
        /// Returns a two-column table for one service instance: ServiceID first, then ServiceName
        /// and ServiceAddress when not null, one ServiceTags row per tag, and CheckInterval when
        /// not null. ServiceTags is enumerated without a check, so it must be non-null.
        /// </summary>
        public static string ToHTML(this ServiceInstance service)
        {
            var sbtxtPart1 = "<table cellpadding=\"5\" cellspacing=\"0\" border=\"0\" style=\"padding-left:50px; table-layout: fixed; width: 100%;\">";
            // This first row sets the 150px label column for the fixed layout, and the wrapping
            // paragraph keeps a long ServiceID inside the value column.
            sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"vertical-align: top; width: 150px; font-weight: bold;\"> ServiceID </td><td><p style=\"white-space:normal; word-wrap: break-word;\">" + service.ServiceID.ToString() + "</p></td></tr>";
            if (service.ServiceName!= null)
            {
                sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"font-weight: bold;\"> ServiceName </td><td>" + WebUtility.HtmlEncode(service.ServiceName.ToString()) + "</td></tr>";
            }
            if (service.ServiceAddress != null)
            {
                sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"font-weight: bold;\"> ServiceAddress </td><td>" + WebUtility.HtmlEncode(service.ServiceAddress.ToString()) + "</td></tr>";
            }
            // A tag list with two items yields two rows, both labelled ServiceTags; an empty list
            // yields none.
            foreach (var item in service.ServiceTags)
            {
                sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"font-weight: bold;\"> ServiceTags </td><td>" + WebUtility.HtmlEncode(item) + "</td></tr>";
            }  
            if (service.CheckInterval != null)
            {
                sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"font-weight: bold;\"> CheckInterval </td><td>" + service.CheckInterval.ToString() + "</td></tr>";
            }

            sbtxtPart1 += "</table>";
            return sbtxtPart1;
        }

        /// <summary>
        /// Builds one table per entry in ListServicesInside and concatenates them, returning an
        /// empty string when the list is empty. Each table holds a single row of label and value
        /// cell pairs: ServiceAddress, then CheckInterval, then one Tag pair per tag, so an
        /// instance with two tags gets eight cells. ServiceAddress, CheckInterval and ServiceTags
        /// are used here without null checks, so each must be set.
        /// </summary>
        public static string ToHTML(this GroupServiceItem service)
        {
            var sbtxtPart1 = "";
            foreach (var servIns in service.ListServicesInside)
            {
                sbtxtPart1 += "<table cellpadding=\"5\" cellspacing=\"0\" border=\"0\" style=\"padding-left:50px; table-layout: fixed; width: 100%;\">";
                // The row's opening tr is written here and is closed only after the tag cells, by
                // the string appended after the inner loop.
                sbtxtPart1 = sbtxtPart1 + "<tr style=\"background-color: white;\"><td style=\"vertical-align: top; width: 150px; font-weight: bold;\"> ServiceAddress </td><td><p style=\"white-space:normal; word-wrap: break-word;\">" + WebUtility.HtmlEncode(servIns.ServiceAddress.ToString()) + "</p></td>";
                sbtxtPart1 = sbtxtPart1 + "<td style=\"vertical-align: top; width: 150px; font-weight: bold;\"> CheckInterval </td><td><p style=\"white-space:normal; word-wrap: break-word;\">" + servIns.CheckInterval.ToString() + "</p></td>";
                // Tag cells extend the same row sideways instead of adding rows, so each extra tag
                // widens the table.
                foreach (var item in servIns.ServiceTags)
                {
                    sbtxtPart1 = sbtxtPart1 + "<td style=\"vertical-align: top; width: 150px; font-weight: bold;\"> Tag </td><td><p style=\"white-space:normal; word-wrap: break-word;\">" + WebUtility.HtmlEncode(item) + "</p></td>";
                }
                sbtxtPart1 += "</tr></table>";
            }
            return sbtxtPart1;
        }

	}
}
