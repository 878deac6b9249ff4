/*
 * Holds a name and a list of strings as plain public fields.
 */
using System.Collections.Generic;

namespace Velberex
{
    public sealed class DatasetSchema
    {
        public List<string> Info;
        
        public string Name;
    }
}
