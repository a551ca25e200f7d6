/*
 * Encodes and decodes a BER sequence that carries a session id, an optional new process id, an old
 * process id and a timestamp, followed by an open extension. Decode reads the context-specific
 * tags [0] to [3] in that order, checks each integer against its range, and collects any bytes
 * left in the sequence into extElem1. Encode checks the same ranges and writes the elements from
 * last to first. GetElementCount, GetElementValue and GetElementName expose the five element slots
 * by index.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
namespace Com.Garlabex.Asn1.Runtime {
  public class RunTimeLicPIDUpdateReq  : Asn1Seq {
public  Asn1Integer sessionId ;
public  Asn1Integer new_pid ;
public  Asn1Integer old_pid ;
public  Asn1BigInteger timestamp ;
/// <summary>
/// Holds any components that follow timestamp in a decoded sequence, and is null when none follow;
/// Encode writes it back unchanged.
/// </summary>
public  Asn1OpenExt extElem1 ;
   public RunTimeLicPIDUpdateReq () {
      Init();
   }
   
   public RunTimeLicPIDUpdateReq (
       Asn1Integer sessionId_, 
       Asn1Integer new_pid_, 
       Asn1Integer old_pid_, 
       Asn1BigInteger timestamp_) {
    sessionId = sessionId_;
    new_pid = new_pid_;
    old_pid = old_pid_;
    timestamp = timestamp_;
   }
   
    /// <summary>
    /// Leaves new_pid null, so Encode omits tag [1] entirely.
    /// </summary>
    public RunTimeLicPIDUpdateReq (
       Asn1Integer sessionId_, 
       Asn1Integer old_pid_, 
       Asn1BigInteger timestamp_) {
    sessionId = sessionId_;
    old_pid = old_pid_;
    timestamp = timestamp_;
   }
   
   public RunTimeLicPIDUpdateReq (
       long sessionId_, 
       long new_pid_, 
       long old_pid_, 
       Asn1BigInteger timestamp_) {
    sessionId = new Asn1Integer (sessionId_);
    new_pid = new Asn1Integer (new_pid_);
    old_pid = new Asn1Integer (old_pid_);
    timestamp = timestamp_;
   }
   
    public RunTimeLicPIDUpdateReq (
       long sessionId_, 
       long old_pid_, 
       Asn1BigInteger timestamp_) {
    sessionId = new Asn1Integer (sessionId_);
    old_pid = new Asn1Integer (old_pid_);
    timestamp = timestamp_;
   }
   

/// <summary>
/// Upper bound for timestamp, which is the largest unsigned 64-bit value; it exceeds long's range,
/// so it is held as a BigInteger.
/// </summary>
public  static readonly BigInteger BIGINT_18446744073709551615 = 
  new BigInteger ("18446744073709551615");
     
     

   public string AsnTypeName { 
      get { return "RunTime-LicPIDUpdateReq";}
   }
   
   public void Init () {
    sessionId = null;
    new_pid = null;
    old_pid = null;
    timestamp = null;
      extElem1 = null;
   }

   /// <summary>
   /// The count includes the extension slot at index 4, which GetElementName reports as null.
   /// </summary>
   public override int GetElementCount () {
      return (5);
   }

   public override object GetElementValue (int index) {
      switch (index) {
         case 0 :
            return sessionId;
         case 1 :
            return new_pid;
         case 2 :
            return old_pid;
         case 3 :
            return timestamp;
         case 4 :
            return extElem1;
         default :
            return null;
      }
   }
   
   public override String GetElementName (int index) {
      switch (index) {
         case 0 :
            return "sessionId";
         case 1 :
            return "new_pid";
         case 2 :
            return "old_pid";
         case 3 :
            return "timestamp";
         case 4 :
            return null;
         default :
            return null;
      }
   }

   public override void Decode (
      Asn1BerDecodeBuffer buffer, 
      bool explicitTagging, 
      int implicitLength) {
      // With explicit tagging the SEQUENCE tag is read here and its length is used; otherwise the
      // caller has already consumed the tag and supplies the length.
      int totalLength = explicitTagging ? 
         Asn1Type.MatchTag (buffer, Asn1Tag.SEQUENCE) : implicitLength;

      // Clears all fields so nothing survives from a previous decode. For example, an input
      // without tag [1] leaves new_pid null.
      Init ();
      Asn1BerDecodeContext context = new Asn1BerDecodeContext (buffer, totalLength);
      IntHolder lenHolder = new IntHolder ();
      
       if (context.MatchElemTag (0x80, 0, 0, lenHolder, true)) {
      sessionId = new Asn1Integer ();
      sessionId.Decode (buffer, false, lenHolder.mValue);
     // Each id must fit in an unsigned 32-bit range; 4294967296 or -1 throws a constraint
     // violation.
     if (sessionId.mValue < 0 || sessionId.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.sessionId", sessionId.mValue);
     }
       } 
       else { 
          throw new Asn1MissingRequiredException (buffer); 
       }
       // new_pid is optional, so it has no else branch; a missing tag [1] leaves the field null
       // and decoding moves on to tag [2].
       if (context.MatchElemTag (0x80, 0, 1, lenHolder, true)) {
      new_pid = new Asn1Integer ();
      new_pid.Decode (buffer, false, lenHolder.mValue);
     if (new_pid.mValue < 0 || new_pid.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.new_pid", new_pid.mValue);
     }
       } 
       if (context.MatchElemTag (0x80, 0, 2, lenHolder, true)) {
      old_pid = new Asn1Integer ();
      old_pid.Decode (buffer, false, lenHolder.mValue);
     if (old_pid.mValue < 0 || old_pid.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.old_pid", old_pid.mValue);
     }
       } 
       else { 
          throw new Asn1MissingRequiredException (buffer); 
       }
       if (context.MatchElemTag (0x80, 0, 3, lenHolder, true)) {
      timestamp = new Asn1BigInteger ();
      timestamp.Decode (buffer, false, lenHolder.mValue);
     if (timestamp.mValue.CompareTo (BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo (BIGINT_18446744073709551615) > 0) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.timestamp", timestamp.mValue.ToString());
     }
       } 
       else { 
          throw new Asn1MissingRequiredException (buffer); 
       }
   
      // Bytes remaining after timestamp are not rejected; each remaining component is decoded into
      // the open extension until the context's length is used up.
      if (!context.Expired()) {
         extElem1 = new Asn1OpenExt();
         while (!context.Expired())
            extElem1.DecodeComponent(buffer);
      }
      else {
         extElem1 = null;
      }
              // The end-of-contents tag closes this encoding; it is read only when the matched
              // length has the value -9999.
              if (explicitTagging && totalLength == -9999) {
         Asn1Type.MatchTag (buffer, Asn1Tag.EOC);
      }
   }

   public override int Encode (
      Asn1BerEncodeBuffer buffer, 
      bool explicitTagging) {
      // Elements are written last to first, and each tag is written after its contents because it
      // needs their length. In the finished encoding, sessionId therefore comes first.
      int encodedLength = 0;
      int totalLen;

    if (extElem1 != null) {
      totalLen = extElem1.Encode (buffer, false);
      encodedLength += totalLen;
   }
    // Uses the same bounds as Decode, so a value that Decode would reject is never written.
    if (timestamp.mValue.CompareTo (BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo (BIGINT_18446744073709551615) > 0) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.timestamp", timestamp.mValue.ToString());
     }
     totalLen = timestamp.Encode (buffer, false);
      totalLen += buffer.EncodeTagAndLength (0x80, 0, 3, totalLen);
      encodedLength += totalLen;
    if (old_pid.mValue < 0 || old_pid.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.old_pid", old_pid.mValue);
     }
     totalLen = old_pid.Encode (buffer, false);
      totalLen += buffer.EncodeTagAndLength (0x80, 0, 2, totalLen);
      encodedLength += totalLen;
    // A null new_pid produces no tag [1], matching its optional handling in Decode.
    if (new_pid != null) {
         if (new_pid.mValue < 0 || new_pid.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.new_pid", new_pid.mValue);
     }
        totalLen = new_pid.Encode (buffer, false);
         totalLen += buffer.EncodeTagAndLength (0x80, 0, 1, totalLen);
         encodedLength += totalLen;
    }
    if (sessionId.mValue < 0 || sessionId.mValue > 4294967295) {
         throw new Asn1ConsVioException ("RunTime-LicPIDUpdateReq.sessionId", sessionId.mValue);
     }
     totalLen = sessionId.Encode (buffer, false);
      totalLen += buffer.EncodeTagAndLength (0x80, 0, 0, totalLen);
      encodedLength += totalLen;
   
      // The outer SEQUENCE tag covers every element length summed so far, and the returned total
      // includes the tag's own bytes.
      if (explicitTagging) {
         encodedLength += buffer.EncodeTagAndLength (Asn1Tag.SEQUENCE, 
            encodedLength);
      }

      return (encodedLength);
   }
  }

}
