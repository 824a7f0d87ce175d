using System;

namespace LANRITEC.GUI.Controls.BPMN
{
    /// <summary>
    /// Enum on icon ids (icons in internal library)
    /// </summary>
    public enum ShapeResourceId
    {
        // Gateways
        ridGatewayAnd = 111,
        /// <summary>
        /// Ids are not contiguous and must match the icon resources in the internal library.
        /// </summary>
        ridGatewayComplex = 112,
        ridGatewayOr = 113,
        ridGatewayXor = 116,
        ridDataObject = 109,
        ridEventEnd = 110,
        ridEventIntermediate = 118,
        ridEventStart = 120,
        ridGroup = 117,
        ridProcess = 122,
        ridTask = 121,
        ridTextAnnotation = 126,
        TaskSmallDark = 130,

        //Pool and Lane
        ridLane = 129,
        /// <summary>
        /// Pool and lane ids sit apart from the other shapes.
        /// </summary>
        ridPool = 128,

        // Connections
        ridAssociation = 167,
        /// <summary>
        /// Connection ids run downward from association to sequence.
        /// </summary>
        ridMessage = 166,
        ridSequence = 165
    }
};
