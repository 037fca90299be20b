using System;

namespace CM.Core
{
	/// <summary>
	/// These enums are nested, so code outside refers to them as Enums.CM_AlarmStatus and so on.
	/// </summary>
	public class Enums
	{
		public Enums()
		{ }

		#region CM_FFTFrequencyRange
		
		/// <summary>
		/// Each nonzero member's value is the number in its name, so casting to int gives that
		/// number directly.
		/// </summary>
		public enum CM_FFTFrequencyRange
		{
			/// <summary>
			/// Zero marks a range that does not match any of the fixed members.
			/// </summary>
			FCustom = 0,
			F10 = 10,
			F20 = 20,
			F50 = 50,
			F100 = 100,
			F200 = 200,
			F500 = 500,
			F1000 = 1000,
			F2000 = 2000,
			F5000 = 5000,
			F10000 = 10000,
			F20000 = 20000,
			F40000 = 40000,
		}
		#endregion

		#region CM_NoSamples
		/// <summary>
		/// Every nonzero member is a power of two, from 256 up to 32768. This keeps the names in
		/// step with the values, for example (int)e1024 == 1024.
		/// </summary>
		public enum CM_NoSamples
		{
			/// <summary>
			/// Zero means no sample count is set.
			/// </summary>
			eNone = 0,
			e256 = 256,
			e512 = 512,
			e1024 = 1024,
			e2048 = 2048,
			e4096 = 4096,
			e8192 = 8192,
			e16384 = 16384,
			e32768 = 32768 //Max_Samples
		}
		#endregion

		#region CM_AlarmStatus
		/// <summary>
		/// Each member is a single distinct bit, so one status value can carry several conditions
		/// at once, combined with | and tested with &amp;.
		/// </summary>
		[Flags]
		public enum CM_AlarmStatus
		{
			/// <summary>
			/// Zero sets no bit, so HasFlag(eUnknown) is true for every value; test for it with ==
			/// instead.
			/// </summary>
			eUnknown = 0x00000000, //! eDisabled : Disabled
			eOk = 0x00000001, //! eEnabled  : Enabled
			eNotMeasured = 0x00000002, //! eMeasured : Valid value, measured sucessfully
												//! eNotMeasured : Invalid, no measurement, not measured
			eProteanDecrease = 0x00000004, //Value decreased during protean filter calculation.

			eProteanIncrease = 0x00000008, //Value increased during protean filter calculation.
			eLACheckedNotUsed = 0x00000010, //eLACheckedNotUsed : Low alarm is checked, but not used yet because SmartAlarm is active
			eHACheckedNotUsed = 0x00000020, //eHACheckedNotUsed : High alarm is checked, but not used yet because SmartAlarm is active
			eLW = 0x00000040, //! eLW : Low warning or upper limit of HI_GBOX
			eHW = 0x00000080, //! eHW : High warning or low limit of HI_GBOX
			eHA = 0x00000100, //! eHA : High alarm or upper limit of ALARM_GBOX
			eLA = 0x00000200, //! eLA : Low alarm or lower limit of ALARM_GBOX
			eOutOfRange = 0x00000400, //! eOutOfRange : Overload, out of measurable range
			eCableFault = 0x00000800, //! eCableFault : Channel out of physical connection
			eNotActive = 0x00001000, //! eNotActive : Alarm is not active, not able to generate alarm signals.
			eCircleAlarm = 0x00002000, //! eCircleAlarm : Alarm on active Circle Limit Factor calculation
			eCircleWarn = 0x00004000, //! eCircleWarn : Warning on active Circle Limit Factor calculation
			eCircleAlarmChecked = 0x00008000, //! eCircleAlarmChecked : Same as eCircleAlarm, but "checked", means "confirmed"
			eCircleWarnChecked = 0x00010000, //! eCircleWarnChecked : Same as eCircleWarn, but "checked", means "confirmed"
			eTrendLongAlarm = 0x00020000, //! eTrendLongAlarm : Alarm on active trend filter calculation
			eCapture = 0x00040000, //! eCapture : Captured
			eTrendShortAlarm = 0x00080000, //! eTrendShortAlarm : Alarm on active trend filter calculation
			eProtectionTrip = 0x00100000, //! eProtectionTrip : Alarm on active TMP calculation
			eJumpAlarm = 0x00200000, //! eJumpAlarm : Alarm because the detection of a jump
			eJumpAlarmChecked = 0x00400000, //! eJumpAlarmChecked : Jump alarm checked
			eRelationAlarm = 0x00800000, //! eRelationAlarm : Alarm because the of the activity on a relation
			eRelationAlarmChecked = 0x01000000, //! eRelationAlarmChecked : Relation alarm checked
			eDiagWarn = 0x02000000, //! eDiagWarn : Diagnostic Warning
			eDiagAlarm = 0x04000000, //! eDiagAlarm: Diagnostic Alarm
			eNoAlarmLevelsSet = 0x08000000,//! eNoAlarmLevelsSet: Alarm is not active, not able to generate alarm signals.
			eUnstable = 0x10000000, //! eUnstable: Measurement is too unstable to be reliable
			eTransient = 0x20000000, //! eTransient: Measurement cannot be done because of transient operation
			/// <summary>
			/// This is the highest bit in use. The underlying type is int, so a member at
			/// 0x80000000 would be the sign bit and read as negative.
			/// </summary>
			eOutOfActiveRangeLOCK = 0x40000000,//! eOutOfActiveRangeLOCK: Means that the measuaring point(Channel) has failed a to low or hight active range check.
																		//! If a measuring point has this status then it must be checked: Channel is failing the bias voltage check.
																		//! If a channel has this status then no new data will be captured from the channel
		}
		#endregion
	}
}
