/*
 * Declares asynchronous lookups for device definitions: hardware definitions by integer id, either
 * all at once as an id-keyed dictionary or one at a time, settings and memory-map definitions by
 * Sha1, and a path for a definition Sha1.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Util;

namespace Serial.Data
{
   public interface IDefsManager
   {
      Task<Dictionary<int, Old.HardwareDefinition>> GetHardwareDefinitions();
      Task<Old.HardwareDefinition> GetHardwareDefinition(int hwId, CancellationToken ct = default);
      Task<Old.SettingsDefinition> GetSettingsDefinitionV06(Sha1 sha1, CancellationToken ct = default);
      Task<Old.MemmapDefinition> GetMemmapV06(Sha1 sha1, CancellationToken ct = default);

      /// <summary>
      /// Gets the path to a definition sha1
      /// </summary>
      Task<string> GetPathToDefinition(Sha1 sha1, CancellationToken ct = default);
   }
}
