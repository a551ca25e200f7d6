/*
 * Basic dangerous goods classes that XmlSerializer writes under their member names, with no
 * XmlEnum overrides.
 */
namespace Calrara.Server.Controllers.V1.ItsMessages
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlType(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum DangerousGoodsBasic
    {
        /// <summary>
        /// Declaration order sets the values, explosives1 as 0 up to
        /// miscellaneousDangerousSubstances as 19, so inserting or reordering members changes
        /// stored integers.
        /// </summary>
        explosives1,
        explosives2,
        explosives3,
        explosives4,
        explosives5,
        explosives6,
        flammableGases,
        nonFlammableGases,
        toxicGases,
        flammableLiquids,
        flammableSolids,
        substancesLiableToSpontaneousCombustion,
        substancesEmittingFlammableGasesUponContactWithWater,
        oxidizingSubstances,
        organicPeroxides,
        toxicSubstances,
        infectiousSubstances,
        radioactiveMaterial,
        corrosiveSubstances,
        miscellaneousDangerousSubstances
    }
}
