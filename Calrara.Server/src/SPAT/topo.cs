/*
 * Reads and writes an intersection topology message in ASN.1 PER, following a fixed nesting. TOPO
 * holds an intersection id, a reference position and a list of ApproachObject entries. Each
 * ApproachObject has an optional lane width, a required Approach and an optional egress Approach,
 * and each Approach lists VehicleReferenceLane entries. A lane carries offset node lists, optional
 * connections and a speed limit. Decode builds fresh child objects field by field in exactly the
 * order Encode writes them, and Encode throws Asn1MissingRequiredException for any required field
 * left null.
 */
using Com.Garlabex.Asn1.Runtime;

namespace SPAT {
	/// <summary>
	/// A pair of signed integers, each constrained to -32767..32767, used as one point in a
	/// NodeList.
	/// </summary>
	public class Offsets : Asn1Type {

		public Asn1Integer xOffset;
		public Asn1Integer yOffset;
		/// <summary>
		/// Static constructors register the same runtime key through _SetKey2. The runtime runs
		/// this once per type before the type is first used, and every class here does the same.
		/// </summary>
		static Offsets() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		/// <summary>
		/// Leaves both coordinates null, so Encode throws until both are assigned (or Decode fills
		/// them).
		/// </summary>
		public Offsets() {
			Init();
		}

		public Offsets(Asn1Integer xOffset_, Asn1Integer yOffset_) {
			xOffset = xOffset_;
			yOffset = yOffset_;
		}

		/// <summary>
		/// Wraps raw numbers without range checks; the -32767..32767 bounds are only applied when
		/// Encode passes them to the library.
		/// </summary>
		public Offsets(long xOffset_, long yOffset_) {
			xOffset = new Asn1Integer(xOffset_);
			yOffset = new Asn1Integer(yOffset_);
		}

		public void Init() {
			xOffset = null;
			yOffset = null;
		}

		/// <summary>
		/// PER carries no field tags, so values are recognised only by position. x must be read
		/// before y, just as Encode writes them.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			xOffset = new Asn1Integer();
			// These bounds must stay identical to those in Encode. Changing one side alone shifts
			// how every following field in the buffer is read.
			xOffset.Decode(buffer, -32767L, 32767L);

			yOffset = new Asn1Integer();
			yOffset.Decode(buffer, -32767L, 32767L);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {

			if (xOffset != null) {
				// StartElement/EndElement bracket each field for the buffer's event dispatcher.
				// Named fields pass -1 as the index, while list items pass their position.
				buffer.Context.EventDispatcher.StartElement("xOffset", -1);
				xOffset.Encode(buffer, -32767L, 32767L);
				buffer.Context.EventDispatcher.EndElement("xOffset", -1);
			}
			else {
				throw new Asn1MissingRequiredException("xOffset");
			}

			if (yOffset != null) {
				buffer.Context.EventDispatcher.StartElement("yOffset", -1);
				yOffset.Encode(buffer, -32767L, 32767L);
				buffer.Context.EventDispatcher.EndElement("yOffset", -1);
			}
			else {
				throw new Asn1MissingRequiredException("yOffset");
			}
		}
	}

	/// <summary>
	/// A SEQUENCE OF Offsets whose size is constrained to 2..64 points.
	/// </summary>
	public class NodeList_nodes : Asn1Type {

		public Offsets[] elements;
		static NodeList_nodes() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public NodeList_nodes() {
			elements = null;
		}

		/// <summary>
		/// Allocates an array of null slots, and every slot must be assigned before Encode, since
		/// Encode calls Encode on each element unconditionally.
		/// </summary>
		public NodeList_nodes(int numRecords) {
			elements = new Offsets[numRecords];
		}

		public NodeList_nodes(Offsets[] elements_) {
			elements = elements_;
		}

		/// <summary>
		/// Throws NullReferenceException on an instance made with the parameterless constructor
		/// until Decode or the caller sets elements.
		/// </summary>
		public int getLength() {
			return elements.Length;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// The decoded count sizes the array directly; for example, a count of 3 yields three
			// Offsets, each read in turn from the same buffer.
			long seqOfLength_380 = buffer.DecodeLength(2L, 64L);
			elements = new Offsets[((int)seqOfLength_380)];

			for (int i_382 = 0; (i_382 < elements.Length); i_382++) {
				elements[i_382] = new Offsets();
				elements[i_382].Decode(buffer);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// The count is written under the same 2..64 bounds Decode expects, so arrays shorter
			// than 2 or longer than 64 do not fit the declared constraint.
			buffer.EncodeLength((long)elements.Length, 2L, 64L);
			for (int i_381 = 0; (i_381 < elements.Length); i_381++) {
				buffer.Context.EventDispatcher.StartElement("element", i_381);
				elements[i_381].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_381);
			}
		}
	}

	/// <summary>
	/// Wraps the node list as a single required field, and is used both as a lane's node list and
	/// as its keep-out list.
	/// </summary>
	public class NodeList : Asn1Type {

		public NodeList_nodes nodes;
		static NodeList() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public NodeList() {
			Init();
		}

		public NodeList(NodeList_nodes nodes_) {
			nodes = nodes_;
		}

		public void Init() {
			nodes = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// Init clears nodes first, then a new list replaces it; the same reset-then-fill
			// pattern appears in every Decode here.
			Init();

			nodes = new NodeList_nodes();
			nodes.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {

			if (nodes != null) {
				buffer.Context.EventDispatcher.StartElement("nodes", -1);
				nodes.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("nodes", -1);
			}
			else {
				throw new Asn1MissingRequiredException("nodes");
			}
		}
	}

	/// <summary>
	/// Three required fields, read and written in the order lane, intersection, maneuver. Each
	/// nested type handles its own encoding.
	/// </summary>
	public class ConnectionInformation : Asn1Type {

		public LaneNumber lane;
		public IntersectionID intersection;
		public TurnDirection maneuver;
		static ConnectionInformation() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public ConnectionInformation() {
			Init();
		}

		public ConnectionInformation(LaneNumber lane_, IntersectionID intersection_, TurnDirection maneuver_) {
			lane = lane_;
			intersection = intersection_;
			maneuver = maneuver_;
		}

		/// <summary>
		/// Only the two numeric fields are wrapped; maneuver is stored as passed and must be
		/// non-null for Encode to succeed.
		/// </summary>
		public ConnectionInformation(long lane_, long intersection_, TurnDirection maneuver_) {
			lane = new LaneNumber(lane_);
			intersection = new IntersectionID(intersection_);
			maneuver = maneuver_;
		}

		public void Init() {
			lane = null;
			intersection = null;
			maneuver = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			lane = new LaneNumber();
			lane.Decode(buffer);

			intersection = new IntersectionID();
			intersection.Decode(buffer);

			maneuver = new TurnDirection();
			maneuver.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {

			if (lane != null) {
				buffer.Context.EventDispatcher.StartElement("lane", -1);
				lane.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("lane", -1);
			}
			else {
				throw new Asn1MissingRequiredException("lane");
			}

			if (intersection != null) {
				buffer.Context.EventDispatcher.StartElement("intersection", -1);
				intersection.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("intersection", -1);
			}
			else {
				throw new Asn1MissingRequiredException("intersection");
			}

			if (maneuver != null) {
				buffer.Context.EventDispatcher.StartElement("maneuver", -1);
				maneuver.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("maneuver", -1);
			}
			else {
				throw new Asn1MissingRequiredException("maneuver");
			}
		}
	}

	/// <summary>
	/// A SEQUENCE OF ConnectionInformation sized 1..48, so it cannot be empty. To express no
	/// connections, leave VehicleReferenceLane.connectsTo null rather than assigning an empty
	/// array.
	/// </summary>
	public class ConnectsTo : Asn1Type {

		public ConnectionInformation[] elements;
		static ConnectsTo() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public ConnectsTo() {
			elements = null;
		}

		public ConnectsTo(int numRecords) {
			elements = new ConnectionInformation[numRecords];
		}

		public ConnectsTo(ConnectionInformation[] elements_) {
			elements = elements_;
		}

		public int getLength() {
			return elements.Length;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// Reads the count under the 1..48 constraint, then decodes that many
			// ConnectionInformation records back to back.
			long seqOfLength_385 = buffer.DecodeLength(1L, 48L);
			elements = new ConnectionInformation[((int)seqOfLength_385)];

			for (int i_387 = 0; (i_387 < elements.Length); i_387++) {
				elements[i_387] = new ConnectionInformation();
				elements[i_387].Decode(buffer);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			buffer.EncodeLength((long)elements.Length, 1L, 48L);
			for (int i_386 = 0; (i_386 < elements.Length); i_386++) {
				buffer.Context.EventDispatcher.StartElement("element", i_386);
				elements[i_386].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_386);
			}
		}
	}

	/// <summary>
	/// A lane record with five required fields and two optional ones, keepOutList and connectsTo.
	/// Their presence is signalled by two leading bits in the encoding.
	/// </summary>
	public class VehicleReferenceLane : Asn1Type {

		public LaneNumber laneNumber;
		public LaneWidth laneWidth;
		public VehicleLaneAttributes laneAttributes;
		public NodeList nodeList;
		public NodeList keepOutList;
		public ConnectsTo connectsTo;
		public Asn1Integer speedLimit;
		static VehicleReferenceLane() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public VehicleReferenceLane() {
			Init();
		}

		public VehicleReferenceLane(LaneNumber laneNumber_, LaneWidth laneWidth_, VehicleLaneAttributes laneAttributes_, NodeList nodeList_, NodeList keepOutList_, ConnectsTo connectsTo_, Asn1Integer speedLimit_) {
			laneNumber = laneNumber_;
			laneWidth = laneWidth_;
			laneAttributes = laneAttributes_;
			nodeList = nodeList_;
			keepOutList = keepOutList_;
			connectsTo = connectsTo_;
			speedLimit = speedLimit_;
		}

		/// <summary>
		/// The shorter constructors leave keepOutList and connectsTo null, so Encode marks both as
		/// absent.
		/// </summary>
		public VehicleReferenceLane(LaneNumber laneNumber_, LaneWidth laneWidth_, VehicleLaneAttributes laneAttributes_, NodeList nodeList_, Asn1Integer speedLimit_) {
			laneNumber = laneNumber_;
			laneWidth = laneWidth_;
			laneAttributes = laneAttributes_;
			nodeList = nodeList_;
			speedLimit = speedLimit_;
		}

		public VehicleReferenceLane(long laneNumber_, long laneWidth_, VehicleLaneAttributes laneAttributes_, NodeList nodeList_, NodeList keepOutList_, ConnectsTo connectsTo_, long speedLimit_) {
			laneNumber = new LaneNumber(laneNumber_);
			laneWidth = new LaneWidth(laneWidth_);
			laneAttributes = laneAttributes_;
			nodeList = nodeList_;
			keepOutList = keepOutList_;
			connectsTo = connectsTo_;
			speedLimit = new Asn1Integer(speedLimit_);
		}

		public VehicleReferenceLane(long laneNumber_, long laneWidth_, VehicleLaneAttributes laneAttributes_, NodeList nodeList_, long speedLimit_) {
			laneNumber = new LaneNumber(laneNumber_);
			laneWidth = new LaneWidth(laneWidth_);
			laneAttributes = laneAttributes_;
			nodeList = nodeList_;
			speedLimit = new Asn1Integer(speedLimit_);
		}

		public void Init() {
			laneNumber = null;
			laneWidth = null;
			laneAttributes = null;
			nodeList = null;
			keepOutList = null;
			connectsTo = null;
			speedLimit = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			// Presence bits come before any field because Encode writes them first, and their
			// order (keepOutList, then connectsTo) must match Encode.
			bool keepOutListPresent = buffer.DecodeBit("keepOutListPresent");
			bool connectsToPresent = buffer.DecodeBit("connectsToPresent");

			laneNumber = new LaneNumber();
			laneNumber.Decode(buffer);

			laneWidth = new LaneWidth();
			laneWidth.Decode(buffer);

			laneAttributes = new VehicleLaneAttributes();
			laneAttributes.Decode(buffer);

			nodeList = new NodeList();
			nodeList.Decode(buffer);

			// With bits 1,0, for example, keepOutList is decoded right after nodeList, connectsTo
			// stays null, and speedLimit is read next.
			if (keepOutListPresent)
			{
				keepOutList = new NodeList();
				keepOutList.Decode(buffer);
			}
			else {
				keepOutList = null;
			}

			if (connectsToPresent)
			{
				connectsTo = new ConnectsTo();
				connectsTo.Decode(buffer);
			}
			else {
				connectsTo = null;
			}

			speedLimit = new Asn1Integer();
			// speedLimit is the only field here with inline bounds, 0..150; Encode uses the same
			// pair.
			speedLimit.Decode(buffer, 0L, 150L);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// Each presence bit is derived from whether the field is null, so assigning null is
			// the way to omit an optional field.
			buffer.EncodeBit((keepOutList != null),null);
			buffer.EncodeBit((connectsTo != null),null);

			if (laneNumber != null) {
				buffer.Context.EventDispatcher.StartElement("laneNumber", -1);
				laneNumber.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneNumber", -1);
			}
			else {
				throw new Asn1MissingRequiredException("laneNumber");
			}

			if (laneWidth != null) {
				buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
				laneWidth.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneWidth", -1);
			}
			else {
				throw new Asn1MissingRequiredException("laneWidth");
			}

			if (laneAttributes != null) {
				buffer.Context.EventDispatcher.StartElement("laneAttributes", -1);
				laneAttributes.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneAttributes", -1);
			}
			else {
				throw new Asn1MissingRequiredException("laneAttributes");
			}

			if (nodeList != null) {
				buffer.Context.EventDispatcher.StartElement("nodeList", -1);
				nodeList.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("nodeList", -1);
			}
			else {
				throw new Asn1MissingRequiredException("nodeList");
			}

			// Optional fields are simply skipped when null. Their absence is already recorded in
			// the presence bits, so no exception is raised.
			if (keepOutList != null) {
				buffer.Context.EventDispatcher.StartElement("keepOutList", -1);
				keepOutList.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("keepOutList", -1);
			}

			if (connectsTo != null) {
				buffer.Context.EventDispatcher.StartElement("connectsTo", -1);
				connectsTo.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("connectsTo", -1);
			}

			if (speedLimit != null) {
				buffer.Context.EventDispatcher.StartElement("speedLimit", -1);
				speedLimit.Encode(buffer, 0L, 150L);
				buffer.Context.EventDispatcher.EndElement("speedLimit", -1);
			}
			else {
				throw new Asn1MissingRequiredException("speedLimit");
			}
		}
	}

	/// <summary>
	/// A SEQUENCE OF VehicleReferenceLane sized 0..32. Unlike the other lists in this file, it may
	/// be empty.
	/// </summary>
	public class Approach_drivingLanes : Asn1Type {

		public VehicleReferenceLane[] elements;
		static Approach_drivingLanes() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public Approach_drivingLanes() {
			elements = null;
		}

		public Approach_drivingLanes(int numRecords) {
			elements = new VehicleReferenceLane[numRecords];
		}

		public Approach_drivingLanes(VehicleReferenceLane[] elements_) {
			elements = elements_;
		}

		public int getLength() {
			return elements.Length;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// A decoded count of 0 yields an empty array rather than null, so getLength returns 0
			// afterwards.
			long seqOfLength_390 = buffer.DecodeLength(0L, 32L);
			elements = new VehicleReferenceLane[((int)seqOfLength_390)];

			for (int i_392 = 0; (i_392 < elements.Length); i_392++) {
				elements[i_392] = new VehicleReferenceLane();
				elements[i_392].Decode(buffer);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			buffer.EncodeLength((long)elements.Length, 0L, 32L);
			for (int i_391 = 0; (i_391 < elements.Length); i_391++) {
				buffer.Context.EventDispatcher.StartElement("element", i_391);
				elements[i_391].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_391);
			}
		}
	}

	/// <summary>
	/// An approach identifier plus its driving lanes, both required. The same type also serves as
	/// the egress side of ApproachObject.
	/// </summary>
	public class Approach : Asn1Type {

		public ApproachNumber id;
		public Approach_drivingLanes drivingLanes;
		static Approach() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public Approach() {
			Init();
		}

		public Approach(ApproachNumber id_, Approach_drivingLanes drivingLanes_) {
			id = id_;
			drivingLanes = drivingLanes_;
		}

		public Approach(long id_, Approach_drivingLanes drivingLanes_) {
			id = new ApproachNumber(id_);
			drivingLanes = drivingLanes_;
		}

		public void Init() {
			id = null;
			drivingLanes = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			id = new ApproachNumber();
			id.Decode(buffer);

			drivingLanes = new Approach_drivingLanes();
			drivingLanes.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {

			if (id != null) {
				buffer.Context.EventDispatcher.StartElement("id", -1);
				id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else {
				throw new Asn1MissingRequiredException("id");
			}

			if (drivingLanes != null) {
				buffer.Context.EventDispatcher.StartElement("drivingLanes", -1);
				drivingLanes.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("drivingLanes", -1);
			}
			else {
				throw new Asn1MissingRequiredException("drivingLanes");
			}
		}
	}

	/// <summary>
	/// Pairs a required approach with an optional lane width and an optional egress approach, using
	/// two leading presence bits.
	/// </summary>
	public class ApproachObject : Asn1Type {

		public LaneWidth laneWidth;
		public Approach approach;
		public Approach egress;
		static ApproachObject() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public ApproachObject() {
			Init();
		}

		public ApproachObject(LaneWidth laneWidth_, Approach approach_, Approach egress_) {
			laneWidth = laneWidth_;
			approach = approach_;
			egress = egress_;
		}

		/// <summary>
		/// Sets only the approach, leaving laneWidth and egress null, so both are encoded as
		/// absent.
		/// </summary>
		public ApproachObject(Approach approach_) {
			approach = approach_;
		}

		public ApproachObject(long laneWidth_, Approach approach_, Approach egress_) {
			laneWidth = new LaneWidth(laneWidth_);
			approach = approach_;
			egress = egress_;
		}

		public void Init() {
			laneWidth = null;
			approach = null;
			egress = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			// Bit order is laneWidth, then egress, matching the two EncodeBit calls in Encode.
			bool laneWidthPresent = buffer.DecodeBit("laneWidthPresent");
			bool egressPresent = buffer.DecodeBit("egressPresent");

			if (laneWidthPresent)
			{
				laneWidth = new LaneWidth();
				laneWidth.Decode(buffer);
			}
			else {
				laneWidth = null;
			}

			// approach sits between the two optional fields, so the order in the buffer is
			// [laneWidth], approach, [egress], with bracketed parts present only when their bit is
			// set.
			approach = new Approach();
			approach.Decode(buffer);

			if (egressPresent)
			{
				egress = new Approach();
				egress.Decode(buffer);
			}
			else {
				egress = null;
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			// The bits are written before any field, even when both optionals are null, so Decode
			// always reads exactly two bits here.
			buffer.EncodeBit((laneWidth != null),null);
			buffer.EncodeBit((egress != null),null);

			if (laneWidth != null) {
				buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
				laneWidth.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneWidth", -1);
			}

			if (approach != null) {
				buffer.Context.EventDispatcher.StartElement("approach", -1);
				approach.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("approach", -1);
			}
			else {
				throw new Asn1MissingRequiredException("approach");
			}

			if (egress != null) {
				buffer.Context.EventDispatcher.StartElement("egress", -1);
				egress.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("egress", -1);
			}
		}
	}

	/// <summary>
	/// A SEQUENCE OF ApproachObject sized 1..32, so a topology needs at least one approach to
	/// satisfy the constraint.
	/// </summary>
	public class TOPO_approaches : Asn1Type {

		public ApproachObject[] elements;
		static TOPO_approaches() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public TOPO_approaches() {
			elements = null;
		}

		public TOPO_approaches(int numRecords) {
			elements = new ApproachObject[numRecords];
		}

		public TOPO_approaches(ApproachObject[] elements_) {
			elements = elements_;
		}

		public int getLength() {
			return elements.Length;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// The count is bounded 1..32, and each entry is decoded into a new ApproachObject in
			// sequence.
			long seqOfLength_395 = buffer.DecodeLength(1L, 32L);
			elements = new ApproachObject[((int)seqOfLength_395)];

			for (int i_397 = 0; (i_397 < elements.Length); i_397++) {
				elements[i_397] = new ApproachObject();
				elements[i_397].Decode(buffer);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer) {
			buffer.EncodeLength((long)elements.Length, 1L, 32L);
			for (int i_396 = 0; (i_396 < elements.Length); i_396++) {
				buffer.Context.EventDispatcher.StartElement("element", i_396);
				elements[i_396].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_396);
			}
		}
	}

	/// <summary>
	/// Root of the structure, with three required fields and no optional ones, so no presence bits
	/// come before its content.
	/// </summary>
	public class TOPO : Asn1Type {

		public IntersectionID id;
		public ReferencePosition refPoint;
		public TOPO_approaches approaches;
		static TOPO() {
			Asn1Type._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}

		public TOPO() {
			Init();
		}

		public TOPO(IntersectionID id_, ReferencePosition refPoint_, TOPO_approaches approaches_) {
			id = id_;
			refPoint = refPoint_;
			approaches = approaches_;
		}

		public TOPO(long id_, ReferencePosition refPoint_, TOPO_approaches approaches_) {
			id = new IntersectionID(id_);
			refPoint = refPoint_;
			approaches = approaches_;
		}

		public void Init() {
			id = null;
			refPoint = null;
			approaches = null;
		}

		/// <summary>
		/// Fields are assigned one after another. If a nested Decode throws partway through, fields
		/// already decoded keep their values and later ones stay null from Init.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			Init();

			id = new IntersectionID();
			id.Decode(buffer);

			refPoint = new ReferencePosition();
			refPoint.Decode(buffer);

			approaches = new TOPO_approaches();
			approaches.Decode(buffer);
		}

		/// <summary>
		/// Encode checks each field only as it reaches it. A null approaches field therefore throws
		/// after id and refPoint have already been written to the buffer.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer) {

			if (id != null) {
				buffer.Context.EventDispatcher.StartElement("id", -1);
				id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else {
				throw new Asn1MissingRequiredException("id");
			}

			if (refPoint != null) {
				buffer.Context.EventDispatcher.StartElement("refPoint", -1);
				refPoint.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("refPoint", -1);
			}
			else {
				throw new Asn1MissingRequiredException("refPoint");
			}

			if (approaches != null) {
				buffer.Context.EventDispatcher.StartElement("approaches", -1);
				approaches.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("approaches", -1);
			}
			else {
				throw new Asn1MissingRequiredException("approaches");
			}
		}
	}
}
