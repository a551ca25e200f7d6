/*
 * Defines ASN.1 PER codecs for a two-valued Termination enumeration and three extensible sequence
 * containers whose members come from the ITS_Container namespace, aliased here as Itst. Each
 * container's Decode first clears its state with Init. It then reads an extension bit and one
 * presence bit per optional or defaulted member, and reads members in declaration order, decoding
 * an optional one only when its bit is set. Encode mirrors this: it writes the same bits in the
 * same order, throws Asn1MissingRequiredException for a null required member, and appends any
 * extension additions held in extElem1. In ManagementContainer, validityDuration is defaulted
 * rather than optional: when absent on the wire it becomes defaultValidity, and a value equal to
 * the default is not sent.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

using Itst = ITS_Container;

namespace DENM_PDU_Descriptions
{
   /// <summary>
   /// Enumeration with the indexes 0 and 1, each exposed as a shared instance; ManagementContainer
   /// uses it as an optional member.
   /// </summary>
   public  class Termination : Asn1Enumerated
   {
      /// <summary>
      /// Runs _SetKey2 with _DENM_PDU_DescriptionsValues._rtkey once, before the type is first
      /// used.
      /// </summary>
      static Termination()
      {
         _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
      }

      protected Termination(int value_) : base(value_)
      { }

      /// <summary>
      /// Creates the instance for index 0 on the first call and returns that same object on later
      /// calls.
      /// </summary>
      static public Termination isCancellation()
      {
         if (_isCancellation == null)
            _isCancellation = new Termination(0);
         return _isCancellation;
      }

      /// <summary>
      /// Same lazy pattern as isCancellation, for index 1.
      /// </summary>
      static public Termination isNegation()
      {
         if (_isNegation == null)
            _isNegation = new Termination(1);
         return _isNegation;
      }

      /// <summary>
      /// Hides the base ValueOf so that results are typed as Termination. It maps 0 and 1 to the
      /// shared instances and throws Asn1InvalidEnumException for anything else, e.g. ValueOf(2).
      /// </summary>
      new static public Termination ValueOf(int _value)
      {
         switch (_value)
         {
            case 0:  return isCancellation();
            case 1: return isNegation();
            default: throw new Asn1InvalidEnumException(_value);
         }
      }

      /// <summary>
      /// Reads a constrained whole number with the bound 2 and stores it in mValue on this
      /// instance; a value outside 0..1 throws.
      /// </summary>
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         int _val = (int) buffer.DecodeConsWholeNumber(2);

         switch (_val)
         {
            case 0: this.mValue = 0; break;
            case 1: this.mValue = 1; break;
            default: throw new Asn1InvalidEnumException(_val);
         }
      }



      /// <summary>
      /// Performs the same read as Decode but returns the index without needing an instance. This
      /// lets ManagementContainer.Decode pass the index to ValueOf and get a shared instance.
      /// </summary>
      public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
      {
         int _val = (int) buffer.DecodeConsWholeNumber(2);

         switch (_val)
         {
            case 0: return 0;
            case 1: return 1;
            default: throw new Asn1InvalidEnumException(_val);
         }
      }
      
      /// <summary>
      /// Writes mValue as a constrained whole number with the bound 2; an mValue other than 0 or 1
      /// throws before anything is written.
      /// </summary>
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         int val = -1;
         switch (mValue)
         {
            case 0: val = 0; break ;
            case 1: val = 1; break ;
            default: throw new Asn1InvalidEnumException(mValue);
         }
         buffer.EncodeConsWholeNumber(val, 2);
      }

      private static Termination _isCancellation;
      private static Termination _isNegation;
   }

   /// <summary>
   /// Extensible sequence with five required members, four optional members and one defaulted
   /// member, validityDuration.
   /// </summary>
   public  class ManagementContainer : Asn1Type
   {
      static ManagementContainer()
      {
         _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
      }
      
      /// <summary>
      /// Starts with every member null except validityDuration, which Init sets to defaultValidity.
      /// </summary>
      public ManagementContainer()
      {
         Init();
      }

      /// <summary>
      /// Assigns all ten members as given, without calling Init. Any optional member may be null,
      /// but validityDuration must be non-null for Encode, which calls Equals on it.
      /// </summary>
      public ManagementContainer(Itst.ActionID actionID_ , Itst.TimestampIts detectionTime_ , Itst.TimestampIts referenceTime_ , Termination termination_ , Itst.ReferencePosition eventPosition_ , Itst.RelevanceDistance relevanceDistance_ , Itst.RelevanceTrafficDirection relevanceTrafficDirection_ , Itst.ValidityDuration validityDuration_ , Itst.TransmissionInterval transmissionInterval_ , Itst.StationType stationType_ )
      {
         actionID = actionID_;
         detectionTime = detectionTime_;
         referenceTime = referenceTime_;
         termination = termination_;
         eventPosition = eventPosition_;
         relevanceDistance = relevanceDistance_;
         relevanceTrafficDirection = relevanceTrafficDirection_;
         validityDuration = validityDuration_;
         transmissionInterval = transmissionInterval_;
         stationType = stationType_;
      }

      /// <summary>
      /// Sets only the required members. termination, relevanceDistance, relevanceTrafficDirection
      /// and transmissionInterval stay null, so they are encoded as absent, and validityDuration
      /// takes defaultValidity.
      /// </summary>
      public ManagementContainer(Itst.ActionID actionID_ , Itst.TimestampIts detectionTime_ , Itst.TimestampIts referenceTime_ , Itst.ReferencePosition eventPosition_ , Itst.StationType stationType_ )
      {
         actionID = actionID_;
         detectionTime = detectionTime_;
         referenceTime = referenceTime_;
         eventPosition = eventPosition_;
         validityDuration = new Itst.ValidityDuration(_DENM_PDU_DescriptionsValues.defaultValidity);
         stationType = stationType_;
      }

      
      
      /// <summary>
      /// Same as the full constructor, but wraps raw numbers for the two timestamps,
      /// validityDuration, transmissionInterval and stationType; because transmissionInterval is
      /// always wrapped, this overload cannot leave it absent.
      /// </summary>
      public ManagementContainer(Itst.ActionID actionID_ , long detectionTime_ , long referenceTime_ , Termination termination_ , Itst.ReferencePosition eventPosition_ , Itst.RelevanceDistance relevanceDistance_ , Itst.RelevanceTrafficDirection relevanceTrafficDirection_ , long validityDuration_ , long transmissionInterval_ , long stationType_ )
      {
         actionID = actionID_;
         detectionTime = new Itst.TimestampIts(detectionTime_);
         referenceTime = new Itst.TimestampIts(referenceTime_);
         termination = termination_;
         eventPosition = eventPosition_;
         relevanceDistance = relevanceDistance_;
         relevanceTrafficDirection = relevanceTrafficDirection_;
         validityDuration = new Itst.ValidityDuration(validityDuration_);
         transmissionInterval = new Itst.TransmissionInterval(transmissionInterval_);
         stationType = new Itst.StationType(stationType_);
      }

      /// <summary>
      /// Number-taking counterpart of the required-members constructor, with the same absent
      /// members and the same default validityDuration.
      /// </summary>
      public ManagementContainer(Itst.ActionID actionID_ , long detectionTime_ , long referenceTime_ , Itst.ReferencePosition eventPosition_ , long stationType_ )
      {
         actionID = actionID_;
         detectionTime = new Itst.TimestampIts(detectionTime_);
         referenceTime = new Itst.TimestampIts(referenceTime_);
         eventPosition = eventPosition_;
         validityDuration = new Itst.ValidityDuration(_DENM_PDU_DescriptionsValues.defaultValidity);
         stationType = new Itst.StationType(stationType_);
      }

      /// <summary>
      /// Resets all state; a null extElem1 means no extension additions.
      /// </summary>
      public void Init()
      {
         actionID = null;
         detectionTime = null;
         referenceTime = null;
         termination = null;
         eventPosition = null;
         relevanceDistance = null;
         relevanceTrafficDirection = null;
         validityDuration = new Itst.ValidityDuration(_DENM_PDU_DescriptionsValues.defaultValidity);
         transmissionInterval = null;
         stationType = null;
         extElem1 = null;
      }

      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         // Clears members left by any earlier decode, so absent optional members and extElem1 end
         // up null rather than stale.
         Init();

         // The extension bit and the five presence bits come before any member, and their order
         // must match the order in which Encode writes them.
         bool extbit = buffer.DecodeBit("extbit");
         bool terminationPresent = buffer.DecodeBit("terminationPresent");
         bool relevanceDistancePresent = buffer.DecodeBit("relevanceDistancePresent");
         bool relevanceTrafficDirectionPresent = buffer.DecodeBit("relevanceTrafficDirectionPresent");
         bool validityDurationPresent = buffer.DecodeBit("validityDurationPresent");
         bool transmissionIntervalPresent = buffer.DecodeBit("transmissionIntervalPresent");

         // Required members are read unconditionally in schema order; reading any member out of
         // order would misalign every later field.
         actionID = new Itst.ActionID();
         actionID.Decode(buffer);

         detectionTime = new Itst.TimestampIts();
         detectionTime.Decode(buffer);

         referenceTime = new Itst.TimestampIts();
         referenceTime.Decode(buffer);

         if (terminationPresent)
         {
            // Reads the bare index, then maps it to the shared Termination instance instead of
            // decoding into a new object.
            int val = Termination.DecodeEnumValue(buffer);
            termination = Termination.ValueOf(val);
         }
         else
            termination = null;

         eventPosition = new Itst.ReferencePosition();
         eventPosition.Decode(buffer);
         
         if (relevanceDistancePresent)
         {
            // Optional enumerations follow the same pattern: read the index, then map it through
            // ValueOf.
            int val = Itst.RelevanceDistance.DecodeEnumValue(buffer);
            relevanceDistance = Itst.RelevanceDistance.ValueOf(val);
         }
         else
            relevanceDistance = null;
         if (relevanceTrafficDirectionPresent)
         {
            int val = Itst.RelevanceTrafficDirection.DecodeEnumValue(buffer);
            relevanceTrafficDirection = Itst.RelevanceTrafficDirection.ValueOf(val);
         }
         else
            relevanceTrafficDirection = null;
         // validityDuration is never null after decoding. An absent value is filled with
         // defaultValidity, so callers cannot tell a sent default from an omitted one.
         if (validityDurationPresent)
         {
            validityDuration = new Itst.ValidityDuration();
            validityDuration.Decode(buffer);
         }
         else
         {
            validityDuration = new Itst.ValidityDuration();
            validityDuration.mValue = _DENM_PDU_DescriptionsValues.defaultValidity;
         }
         if (transmissionIntervalPresent)
         {
            transmissionInterval = new Itst.TransmissionInterval();
            transmissionInterval.Decode(buffer);
         }
         else
            transmissionInterval = null;

         // stationType is the last member of the root sequence and is always read.
         stationType = new Itst.StationType();
         stationType.Decode(buffer);

         if (extbit)
         {
            // The extension count is sent minus one, so a decoded 2 means three extensions. One
            // bit per extension follows, saying whether its content is present.
            int numExtPatterns = buffer.DecodeSmallNonNegWholeNumber();
            numExtPatterns += 1;
            int nNum = 0;
            long endingBit = buffer.BitOffset + numExtPatterns;
            bool[] extPatterns = new bool[numExtPatterns];
            while (nNum < numExtPatterns)
            {
               extPatterns[nNum++] = buffer.DecodeBit("unknown");
            }
            nNum = 0;
            if (nNum < numExtPatterns)
            {
               Asn1OpenType openType = null;
               extElem1 = new Asn1OpenExt();
               int openTypeExtCount = 0;
               // Each slot keeps its position: a set bit decodes an open type at index
               // openTypeExtCount, and a clear bit stores null there. For example, the bits 1,0,1
               // give three slots with a null middle slot.
               for (/*nothing*/; nNum < numExtPatterns; nNum++)
               {
                  if (extPatterns[nNum])
                     openType = extElem1.DecodeOpenType(buffer, true, openTypeExtCount++);
                  else
                     extElem1.SetOpenType(null, openTypeExtCount++);
               }
            }
         }
      }

      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         // Extensions are signalled only when extElem1 holds at least one element, which keeps the
         // count written below at zero or more.
         bool extbit = extElem1 != null && extElem1.mValue.Count != 0;
         buffer.EncodeBit(extbit, "extbit");
         // Presence bits follow in the order Decode reads them. Each comes from the same null test
         // that gates its member below, so the bit and the content always agree.
         buffer.EncodeBit(termination != null, null);
         buffer.EncodeBit(relevanceDistance != null, null);
         buffer.EncodeBit(relevanceTrafficDirection != null, null);
         // This bit is set only when validityDuration differs from defaultValidity, and the same
         // comparison gates writing the member further down. validityDuration must be non-null
         // here because Equals is called on it.
         buffer.EncodeBit(validityDuration.Equals(_DENM_PDU_DescriptionsValues.defaultValidity) == false, null);
         buffer.EncodeBit(transmissionInterval != null, null);

         // Each member's encoding is bracketed by start and end events, named after the member, on
         // the buffer's event dispatcher. A null required member throws
         // Asn1MissingRequiredException after the earlier bits are already written.
         if (actionID != null)
         {
             buffer.Context.EventDispatcher.StartElement("actionID");
            actionID.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("actionID");
         }
         else
             throw new Asn1MissingRequiredException("actionID");

         if (detectionTime != null)
         {
             buffer.Context.EventDispatcher.StartElement("detectionTime");
            detectionTime.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("detectionTime");
         }
         else
             throw new Asn1MissingRequiredException("detectionTime");

         if (referenceTime != null)
         {
             buffer.Context.EventDispatcher.StartElement("referenceTime");
            referenceTime.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("referenceTime");
         }
         else
             throw new Asn1MissingRequiredException("referenceTime");

         // Optional members are simply skipped when null, since their presence bit was already
         // written as false.
         if (termination != null)
         {
             buffer.Context.EventDispatcher.StartElement("termination");
            termination.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("termination");
         }

         if (eventPosition != null)
         {
             buffer.Context.EventDispatcher.StartElement("eventPosition");
            eventPosition.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("eventPosition");
         }
         else
            throw new Asn1MissingRequiredException("eventPosition");

         if (relevanceDistance != null)
         {
             buffer.Context.EventDispatcher.StartElement("relevanceDistance");
            relevanceDistance.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("relevanceDistance");
         }

         if (relevanceTrafficDirection != null)
         {
             buffer.Context.EventDispatcher.StartElement("relevanceTrafficDirection");
            relevanceTrafficDirection.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("relevanceTrafficDirection");
         }

         if (validityDuration != null && !validityDuration.Equals(_DENM_PDU_DescriptionsValues.defaultValidity))
         {
             buffer.Context.EventDispatcher.StartElement("validityDuration");
            validityDuration.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("validityDuration");
         }
         if (transmissionInterval != null)
         {
             buffer.Context.EventDispatcher.StartElement("transmissionInterval");
            transmissionInterval.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("transmissionInterval");
         }

         if (stationType != null)
         {
             buffer.Context.EventDispatcher.StartElement("stationType");
            stationType.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("stationType");
         }
         else
             throw new Asn1MissingRequiredException("stationType");
         if (extbit)
         {
            int _nNumExtns = 0;
            if (extElem1 != null)
            {
               _nNumExtns += extElem1.mValue.Count;
            }
            // Writes the count minus one to match Decode's +1, then the per-extension presence
            // bits, then the extension contents; for example, three elements write 2.
            buffer.EncodeSmallNonNegWholeNumber((int)_nNumExtns - 1);
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
            {
               extElem1.EncodeExtBits(buffer);
            }
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
               extElem1.Encode(buffer);
         }
      }

      /// <summary>
      /// Each public field maps to one sequence component, and null marks an absent optional
      /// member. extElem1 holds extension additions as open types, slot by slot.
      /// </summary>
      public Itst.ActionID actionID;
      public Itst.TimestampIts detectionTime;
      public Itst.TimestampIts referenceTime;
      public Termination termination;
      public Itst.ReferencePosition eventPosition;
      public Itst.RelevanceDistance relevanceDistance;
      public Itst.RelevanceTrafficDirection relevanceTrafficDirection;
      public Itst.ValidityDuration validityDuration;
      public Itst.TransmissionInterval transmissionInterval;
      public Itst.StationType stationType;
      public Asn1OpenExt extElem1;

   }

   /// <summary>
   /// Extensible sequence with two required members, informationQuality and eventType, and two
   /// optional ones, linkedCause and eventHistory.
   /// </summary>
   public class SituationContainer : Asn1Type
   {
      static SituationContainer()
      {
         _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
      }

      public SituationContainer()
      {
         Init();
      }

      /// <summary>
      /// Takes all four members as given; pass null for linkedCause or eventHistory to leave it
      /// absent.
      /// </summary>
      public SituationContainer(Itst.InformationQuality informationQuality_ , Itst.CauseCode eventType_ , Itst.CauseCode linkedCause_ , Itst.EventHistory eventHistory_ )
      {
         informationQuality = informationQuality_;
         eventType = eventType_;
         linkedCause = linkedCause_;
         eventHistory = eventHistory_;
      }

      /// <summary>
      /// Sets only the required pair; linkedCause and eventHistory stay null and are encoded as
      /// absent.
      /// </summary>
      public SituationContainer(Itst.InformationQuality informationQuality_ , Itst.CauseCode eventType_ )
      {
         informationQuality = informationQuality_;
         eventType = eventType_;
      }
      
      /// <summary>
      /// Wraps a raw number as InformationQuality; otherwise it behaves like the typed overload.
      /// </summary>
      public SituationContainer(long informationQuality_ , Itst.CauseCode eventType_ , Itst.CauseCode linkedCause_ , Itst.EventHistory eventHistory_ )
      {
         informationQuality = new Itst.InformationQuality(informationQuality_);
         eventType = eventType_;
         linkedCause = linkedCause_;
         eventHistory = eventHistory_;
      }

      public SituationContainer(long informationQuality_ , Itst.CauseCode eventType_ )
      {
         informationQuality = new Itst.InformationQuality(informationQuality_);
         eventType = eventType_;
      }

      public void Init()
      {
         informationQuality = null;
         eventType = null;
         linkedCause = null;
         eventHistory = null;
         extElem1 = null;
      }

      /// <summary>
      /// Reads the extension bit and two presence bits, then the two required members, then the
      /// flagged optional ones, then extensions as ManagementContainer does.
      /// </summary>
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         // Clears state first, so that a message without extensions leaves extElem1 null.
         Init();

         bool extbit = buffer.DecodeBit("extbit");
         bool linkedCausePresent = buffer.DecodeBit("linkedCausePresent");
         bool eventHistoryPresent = buffer.DecodeBit("eventHistoryPresent");

         informationQuality = new Itst.InformationQuality();
         informationQuality.Decode(buffer);

         eventType = new Itst.CauseCode();
         eventType.Decode(buffer);

         if (linkedCausePresent)
         {
            linkedCause = new Itst.CauseCode();
            linkedCause.Decode(buffer);
         }
         else
            linkedCause = null;

         if (eventHistoryPresent)
         {
            eventHistory = new Itst.EventHistory();
            eventHistory.Decode(buffer);
         }
         else
            eventHistory = null;

         if (extbit)
         {
            // The count is decoded minus one, and each extension slot gets a presence bit before
            // any open-type content is read.
            int numExtPatterns = buffer.DecodeSmallNonNegWholeNumber();
            numExtPatterns += 1;
            int nNum = 0;
            long endingBit = buffer.BitOffset + numExtPatterns;
            bool[] extPatterns = new bool[numExtPatterns];
            while (nNum < numExtPatterns)
            {
               extPatterns[nNum++] = buffer.DecodeBit("unknown");
            }
            nNum = 0;
            if (nNum < numExtPatterns)
            {
               Asn1OpenType openType = null;
               extElem1 = new Asn1OpenExt();
               int openTypeExtCount = 0;
               // A clear bit still occupies its index with null, so extension positions stay
               // aligned with the bits.
               for (/*nothing*/; nNum < numExtPatterns; nNum++)
               {
                  if (extPatterns[nNum])
                     openType = extElem1.DecodeOpenType(buffer, true, openTypeExtCount++);
                  else
                     extElem1.SetOpenType(null, openTypeExtCount++);
               }
            }
         }
      }

      /// <summary>
      /// Mirrors Decode. It writes the extension bit and the linkedCause and eventHistory bits,
      /// then the members in order; a null informationQuality or eventType throws.
      /// </summary>
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         bool extbit = extElem1 != null && extElem1.mValue.Count != 0;
         buffer.EncodeBit(extbit, "extbit");
         buffer.EncodeBit(linkedCause != null, null);
         buffer.EncodeBit(eventHistory != null, null);

         if (informationQuality != null)
         {
             buffer.Context.EventDispatcher.StartElement("informationQuality");
            informationQuality.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("informationQuality");
         }
         else
             throw new Asn1MissingRequiredException("informationQuality");

         if (eventType != null)
         {
             buffer.Context.EventDispatcher.StartElement("eventType");
            eventType.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("eventType");
         }
         else
             throw new Asn1MissingRequiredException("eventType");

         if (linkedCause != null)
         {
             buffer.Context.EventDispatcher.StartElement("linkedCause");
            linkedCause.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("linkedCause");
         }

         if (eventHistory != null)
         {
             buffer.Context.EventDispatcher.StartElement("eventHistory");
            eventHistory.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("eventHistory");
         }
         // extbit is true only when extElem1 has elements, so the count written below is never
         // negative.
         if (extbit)
         {
            int _nNumExtns = 0;
            if (extElem1 != null)
            {
               _nNumExtns += extElem1.mValue.Count;
            }
            // Writes the count minus one; two extensions write 1.
            buffer.EncodeSmallNonNegWholeNumber((int)_nNumExtns - 1);
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
            {
               extElem1.EncodeExtBits(buffer);
            }
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
               extElem1.Encode(buffer);
         }
      }

      /// <summary>
      /// A null linkedCause or eventHistory marks that member as absent; extElem1 holds extension
      /// additions as open types.
      /// </summary>
      public Itst.InformationQuality informationQuality;
      public Itst.CauseCode eventType;
      public Itst.CauseCode linkedCause;
      public Itst.EventHistory eventHistory;
      public Asn1OpenExt extElem1;
   }

   /// <summary>
   /// Extensible sequence whose only required member, traces, sits between two optional members and
   /// a final optional roadType.
   /// </summary>
   public class LocationContainer : Asn1Type
   {
      static LocationContainer()
      {
         _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
      }

      public LocationContainer()
      {
         Init();
      }

      /// <summary>
      /// Assigns all four members; null eventSpeed, eventPositionHeading or roadType are encoded as
      /// absent.
      /// </summary>
      public LocationContainer(Itst.Speed eventSpeed_ , Itst.Heading eventPositionHeading_ , Itst.Traces traces_ , Itst.RoadType roadType_ )
      {
         eventSpeed = eventSpeed_;
         eventPositionHeading = eventPositionHeading_;
         traces = traces_;
         roadType = roadType_;
      }

      /// <summary>
      /// Sets only the required traces; the other members stay null and are encoded as absent.
      /// </summary>
      public LocationContainer(Itst.Traces traces_ )
      {
         traces = traces_;
      }

      public void Init()
      {
         eventSpeed = null;
         eventPositionHeading = null;
         traces = null;
         roadType = null;
         extElem1 = null;
      }

      /// <summary>
      /// Two optional members come before the required one, so the presence bits read here decide
      /// whether eventSpeed and eventPositionHeading are read ahead of traces.
      /// </summary>
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         Init();

         bool extbit = buffer.DecodeBit("extbit");
         bool eventSpeedPresent = buffer.DecodeBit("eventSpeedPresent");
         bool eventPositionHeadingPresent = buffer.DecodeBit("eventPositionHeadingPresent");
         bool roadTypePresent = buffer.DecodeBit("roadTypePresent");

         // Each optional member is decoded only when its bit is set, and is otherwise explicitly
         // null.
         if (eventSpeedPresent)
         {
            eventSpeed = new Itst.Speed();
            eventSpeed.Decode(buffer);
         }
         else
            eventSpeed = null;

         if (eventPositionHeadingPresent)
         {
            eventPositionHeading = new Itst.Heading();
            eventPositionHeading.Decode(buffer);
         }
         else
            eventPositionHeading = null;

         // traces is always read; it sits after the optional eventSpeed and eventPositionHeading
         // and before roadType.
         traces = new Itst.Traces();
         traces.Decode(buffer);

         if (roadTypePresent)
         {
            // roadType is read as a bare index and then resolved through ValueOf.
            int val = Itst.RoadType.DecodeEnumValue(buffer);
            roadType = Itst.RoadType.ValueOf(val);
         }
         else
            roadType = null;

         if (extbit)
         {
            // The count is sent minus one; for example, 0 means a single extension with one
            // presence bit.
            int numExtPatterns = buffer.DecodeSmallNonNegWholeNumber();
            numExtPatterns += 1;
            int nNum = 0;
            long endingBit = buffer.BitOffset + numExtPatterns;
            bool[] extPatterns = new bool[numExtPatterns];
            while (nNum < numExtPatterns)
            {
               extPatterns[nNum++] = buffer.DecodeBit("unknown");
            }
            nNum = 0;
            if (nNum < numExtPatterns)
            {
               Asn1OpenType openType = null;
               extElem1 = new Asn1OpenExt();
               int openTypeExtCount = 0;
               // Each slot index advances whether or not its bit is set, storing null for a clear
               // bit.
               for (/*nothing*/; nNum < numExtPatterns; nNum++)
               {
                  if (extPatterns[nNum])
                     openType = extElem1.DecodeOpenType(buffer, true, openTypeExtCount++);
                  else
                     extElem1.SetOpenType(null, openTypeExtCount++);
               }
            }
         }
      }

      /// <summary>
      /// Writes the extension bit and the three presence bits in Decode's order, then the members;
      /// a null traces throws.
      /// </summary>
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         bool extbit = extElem1 != null && extElem1.mValue.Count != 0;
         buffer.EncodeBit(extbit, "extbit");
         buffer.EncodeBit(eventSpeed != null, null);
         buffer.EncodeBit(eventPositionHeading != null, null);
         buffer.EncodeBit(roadType != null, null);

         if (eventSpeed != null)
         {
             buffer.Context.EventDispatcher.StartElement("eventSpeed");
            eventSpeed.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("eventSpeed");
         }

         if (eventPositionHeading != null)
         {
             buffer.Context.EventDispatcher.StartElement("eventPositionHeading");
            eventPositionHeading.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("eventPositionHeading");
         }

         // traces is the only required member here, and a null value throws
         // Asn1MissingRequiredException.
         if (traces != null)
         {
             buffer.Context.EventDispatcher.StartElement("traces");
            traces.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("traces");
         }
         else
             throw new Asn1MissingRequiredException("traces");

         if (roadType != null)
         {
             buffer.Context.EventDispatcher.StartElement("roadType");
            roadType.Encode(buffer);
             buffer.Context.EventDispatcher.EndElement("roadType");
         }
         if (extbit)
         {
            int _nNumExtns = 0;
            if (extElem1 != null)
            {
               _nNumExtns += extElem1.mValue.Count;
            }
            // Writes the count minus one, then the presence bits, then the extension contents.
            buffer.EncodeSmallNonNegWholeNumber((int)_nNumExtns - 1);
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
            {
               extElem1.EncodeExtBits(buffer);
            }
            if ((extElem1 != null) && (extElem1.mValue.Count > 0))
               extElem1.Encode(buffer);
         }
      }

      /// <summary>
      /// Each public field maps to one sequence component, and a null optional field marks an
      /// absent member.
      /// </summary>
      public Itst.Speed eventSpeed;
      public Itst.Heading eventPositionHeading;
      public Itst.Traces traces;
      public Itst.RoadType roadType;
      public Asn1OpenExt extElem1;
   }
}
