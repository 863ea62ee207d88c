/*
 * Named XMLAwareEventCollection of PartProgram items, with an empty constructor and a copying one.
 */
using System.Collections.Generic;

namespace VelriTra
{
    public class PartProgramCollection : XMLAwareEventCollection<PartProgram >
    {
        public PartProgramCollection () : base () {}
        public PartProgramCollection (IEnumerable<PartProgram > prototype) : base(prototype) { }
    }
}
