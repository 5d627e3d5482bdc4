using System.Collections.Generic;
using System.Linq.Expressions;

namespace DPHwMonitoringWPF {
    /// <summary>
    /// Interface for group generation
    /// </summary>
    public interface IGroupGenerator {
        /// <summary>
        /// Returns the settings groups; mapping groups come separately from GetMappingGroups, so
        /// callers needing both must call each.
        /// </summary>
        SettingsGroup[] GetSettingsGroups();

        /// <summary>
        /// Actual implmentation of group generation
        /// </summary>
        /// <returns>List of mapping groups</returns>
        List<MappingGroup> GetMappingGroups();
    }
}
