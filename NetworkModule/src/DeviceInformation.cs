/*
 * Models device identity in two forms: DEVICE_IDENTITY carries what a connected device reports,
 * and DescDevice_Identity carries what a description file declares, read from its Model/Identity
 * section by ReadIdentity. Verify decides whether a file's identity fits a device, using the
 * communication string, an optional network and product code, and a firmware floor. SortCompare
 * orders file identities so that higher firmware comes first within one network and product code.
 * DeviceInformation copies network, product code and version arrays out of a DEVICE_IDENTITY and
 * turns a device type string into a DEVICE_TYPE value.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;

namespace NetworkModule
{
	/// <summary>
	/// Device ID information.
	/// </summary>
	public struct DEVICE_IDENTITY
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="communication">Communication method string</param>
		/// <param name="network">Network method string</param>
		/// <param name="productcode">Product code value</param>
		/// <param name="fwver">Firmware version value array</param>
		/// <param name="hwver">Hardware version value array</param>
		public DEVICE_IDENTITY(string communication, string network, uint productcode, uint[] fwver, uint[] hwver)
		{
			// Copies of this struct share the FWVersion and HWVersion arrays, because only the
			// array references are stored.
			this.Communication = communication;
			Network = network;
			ProductCode = productcode;
			FWVersion = fwver;
			HWVersion = hwver;
		}
		/// <summary>
		/// Communication method string.
		/// </summary>
		public string Communication;
		/// <summary>
		/// Network method string.
		/// </summary>
		public string Network;
		/// <summary>
		/// Product code value.
		/// </summary>
		public uint ProductCode;
		/// <summary>
		/// Firmware version value array.
		/// </summary>
		public uint[] FWVersion;
		/// <summary>
		/// Hardware version value array.
		/// </summary>
		public uint[] HWVersion;
	}

	/// <summary>
	/// Identity declared by one description file; every field is readonly, and the two enum fields
	/// are derived once from their strings in the constructor, so the raw text and the enum always
	/// agree.
	/// </summary>
	public class DescDevice_Identity : DescriptionBase
	{
		// Communication+Module    Communication           Network                 Product Code
		//-------------------------------------------------------
		// Direct RS485            RS485                   RS485                   80XXXXXX
		// Direct Ethernet         Ethernet                Ethernet                80XXXXXX
		// USB V1                  USB_V1                  RS485                   80CAXXXX
		// USB V2                  USB_V2                  Ethernet                80CXXXXX
		// Modbus RTU              ModbusRTU               ModbusRTU               96XXXXXX
		// Modbus TCP              ModbusTCP               ModbusTCP               96XXXXXX
		// EtherCAT                EtherCAT                EtherCAT                90XXXXXX

		/// <summary>
		/// File path and name
		/// </summary>
		public readonly string FilePathName;
		/// <summary>
		/// Communication method string
		/// </summary>
		public readonly string Communication;
		/// <summary>
		/// Communication method type enum
		/// </summary>
		public readonly COMMUNICATION_TYPE CommunicationType;
		/// <summary>
		/// Network method string
		/// </summary>
		public readonly string Network;
		/// <summary>
		/// Network method type enum
		/// </summary>
		public readonly NETWORK_TYPE NetworkType;
		/// <summary>
		/// Product code value
		/// </summary>
		public readonly uint ProductCode;
		/// <summary>
		/// Firmware version number array
		/// </summary>
		public readonly uint[] FWVersion;
		/// <summary>
		/// Hardware version number array
		/// </summary>
		public readonly uint[] HWVersion;
		/// <summary>
		/// Constructor for device ID information class
		/// 
		/// </summary>
		/// <param name="_filename">File path and name</param>
		/// <param name="_communication">Communication method string. Example: "RS485"</param>
		/// <param name="_network">Network method string. Example: "RS485"</param>
		/// <param name="_productcode">Product code value</param>
		/// <param name="_fwver">Firmware version value array</param>
		/// <param name="_hwver">Hardware version value array</param>
		protected DescDevice_Identity(string _filename, string _communication, string _network, uint _productcode, uint[] _fwver, uint[] _hwver)
		{
			this.FilePathName = _filename;

			this.Communication = _communication;
			// Matching is exact and case-sensitive; any other string, including "EtherCAT" from
			// the table above, leaves CommunicationType as UNKNOWN while Communication keeps the
			// raw text.
			if (_communication.Equals("RS485")) {
				this.CommunicationType = COMMUNICATION_TYPE.PLUS_R;
			}
			else if (_communication.Equals("Ethernet")) {
				this.CommunicationType = COMMUNICATION_TYPE.PLUS_E;
			}
			else if (_communication.Equals("USB_V1")) {
				this.CommunicationType = COMMUNICATION_TYPE.USB_V1;
			}
			else if (_communication.Equals("USB_V2")) {
				this.CommunicationType = COMMUNICATION_TYPE.USB_V2;
			}
			else if (_communication.Equals("ModbusRTU")) {
				this.CommunicationType = COMMUNICATION_TYPE.MODBUS_RTU;
			}
			else if (_communication.Equals("ModbusTCP")) {
				this.CommunicationType = COMMUNICATION_TYPE.MODBUS_TCP;
			}
			else {
				this.CommunicationType = COMMUNICATION_TYPE.UNKNOWN;
			}

			this.Network = _network;
			// Network strings map the same way, exact and case-sensitive, with unrecognised text
			// such as "USB_V1" giving UNKNOWN.
			if (_network.Equals("RS485")) {
				this.NetworkType = NETWORK_TYPE.PLUS_R;
			}
			else if (_network.Equals("Ethernet")) {
				this.NetworkType = NETWORK_TYPE.PLUS_E;
			}
			else if (_network.Equals("ModbusRTU")) {
				this.NetworkType = NETWORK_TYPE.MODBUS_RTU;
			}
			else if (_network.Equals("ModbusTCP")) {
				this.NetworkType = NETWORK_TYPE.MODBUS_TCP;
			}
			else if (_network.Equals("EtherCAT")) {
				this.NetworkType = NETWORK_TYPE.ETHERCAT;
			}
			else {
				this.NetworkType = NETWORK_TYPE.UNKNOWN;
			}
			this.ProductCode = _productcode;
			// The version arrays are kept by reference, not copied, so later changes to the
			// caller's arrays show through here.
			this.FWVersion = _fwver;
			this.HWVersion = _hwver;
		}

		/// <summary>
		/// Returns whether specified deviceID matches this device ID.
		/// </summary>
		/// <param name="device_id">DEVICE_ID value to compare</param>
		/// <returns>Whether match</returns>
		public bool Verify(DEVICE_IDENTITY device_id)
		{
			// 통신방식이 같은지 확인
			if (this.Communication.Equals(device_id.Communication) == false)
				return false;

			// 네트워크 방식이 같은지 확인 device_id에 넣어진 네트워크가 있으면 확인 없으면 확인 생략
			if (device_id.Network.Length > 0) {
				// string.Equals is ordinal and case-sensitive here, so "ethercat" from a device
				// does not match "EtherCAT" in a file.
				if (this.Network.Equals(device_id.Network) == false)
					return false;
			}

			// 제품코드가 같은지 확인 device_id에 넣어진 제품코드가 있으면 확인 없으면 확인 생략
			if (device_id.ProductCode > 0) {
				if (this.ProductCode != device_id.ProductCode)
					return false;
			}

			// 펌웨어버전 확인
			if (this.FWVersion != null) {
				// Versions are compared element by element over the shorter length, and the first
				// differing element decides: the file matches when its element is lower, is
				// rejected when higher, and matches when the common prefix is equal. Example: file
				// {1,2} against device {1,3} returns true at index 1, file {1,5} against {1,3}
				// returns false, and file {1} against {1,9} returns true after one step. An empty
				// file array never rejects, since the loop does not run.
				for (int i = 0; i < Math.Min(this.FWVersion.Length, device_id.FWVersion.Length); i++) {
					if (this.FWVersion[i] < device_id.FWVersion[i])
						return true;
					else if (this.FWVersion[i] > device_id.FWVersion[i])
						return false;
				}
			}

			// 하드웨어버전 무시

			return true;
		}

		/// <summary>
		/// Comparison method used for sorting
		/// </summary>
		/// <param name="a">Value A</param>
		/// <param name="b">Value B</param>
		/// <returns>Value compared</returns>
		public static int SortCompare(DescDevice_Identity a, DescDevice_Identity b)
		{
			// Ordering is by network string, then product code, then firmware, then hardware; the
			// first nonzero step decides and later fields are not looked at.
			int ret = a.Network.CompareTo(b.Network);
			if (ret != 0) return ret;

			ret = a.ProductCode.CompareTo(b.ProductCode);
			if (ret != 0) return ret;

			// Firmware sorts descending: a higher element puts its identity first, and when one
			// array is a prefix of the other the longer one comes first, for example {1,2,0}
			// before {1,2}. An identity with no firmware versions sorts after one that has some.
			if ((a.FWVersion.Length > 0) && (b.FWVersion.Length > 0))
			{
				for (int i = 0; i < Math.Max(a.FWVersion.Length, b.FWVersion.Length); i++)
				{
					if (a.FWVersion.Length <= i)
						return 1;
					if (b.FWVersion.Length <= i)
						return -1;
					if (a.FWVersion[i] < b.FWVersion[i])
						return 1;
					if (a.FWVersion[i] > b.FWVersion[i])
						return -1;
				}
			}
			else
			{
				if (b.FWVersion.Length > 0) return 1;
				if (a.FWVersion.Length > 0) return -1;
			}

			// Hardware values also sort descending, but here the shorter array comes first when
			// one is a prefix of the other, for example {3} before {3,1}. An empty hardware array
			// still sorts after a non-empty one.
			if ((a.HWVersion.Length > 0) && (b.HWVersion.Length > 0))
			{
				for (int i = 0; i < Math.Max(a.HWVersion.Length, b.HWVersion.Length); i++)
				{
					if (a.HWVersion.Length <= i)
						return -1;
					if (b.HWVersion.Length <= i)
						return 1;
					if (a.HWVersion[i] < b.HWVersion[i])
						return 1;
					if (a.HWVersion[i] > b.HWVersion[i])
						return -1;
				}
			}
			else
			{
				if (b.HWVersion.Length > 0) return 1;
				if (a.HWVersion.Length > 0) return -1;
			}

			// Reached only when network, product code and all compared version elements are equal
			// and each version array is empty on both sides or non-empty on both.
			return 0;
		}

		/// <summary>
		/// Parses an XML configuration file for device ID and gets the DescDeviceID object.
		/// </summary>
		/// <param name="doc">Object of device description XML file to be parsed</param>
		/// <param name="filepathname">Device description XML file name</param>
		/// <returns>Device ID</returns>
		public static DescDevice_Identity ReadIdentity(XmlDocument doc, string filepathname)
		{
			string communication, network;
			uint productcode;
			uint[] fwverarray, hwverarray;

			// Each mandatory piece, the Model node, its communication attribute, the Identity
			// node, Network and ProductCode, returns null on failure, so callers get either an
			// identity with all of them set or null.
			XmlNode modelnode = doc.SelectSingleNode("/ModelDesc/Model");
			if (modelnode == null)
				return null;

			// communication 속성 읽기
			if (GetAttributeString(modelnode, "communication", false, out communication) == false)
				return null;

			// Identity 노드 읽기
			XmlNode identitynode = modelnode.SelectSingleNode("Identity");
			if (identitynode == null)
				return null;

			// Network 정보 읽기 
			if (GetElementString(identitynode, "Network", true, out network) == false)
				return null;

			// ProductCode 정보 읽기
			if (GetElementHexValue(identitynode, "ProductCode", true, out productcode) == false)
				return null;

			// FWVersion 정보 읽기
			XmlNode swversionnode = identitynode.SelectSingleNode("SWVersion");
			// A missing SWVersion node, or one without ver children, yields an empty array rather
			// than null, which Verify treats as no firmware constraint and SortCompare places
			// last.
			if (swversionnode != null)
			{
				// FWVersion 정보 읽기
				XmlNodeList verlist = swversionnode.SelectNodes("ver");
				if (verlist.Count > 0)
				{
					fwverarray = new uint[verlist.Count];
					int i = 0;
					foreach (XmlNode node in verlist)
					{
						// Elements fill the array in document order, so <ver>1</ver><ver>2</ver>
						// gives {1,2}; text that is not a decimal unsigned number makes uint.Parse
						// throw, and that exception leaves this method.
						fwverarray[i++] = uint.Parse(node.InnerText);
					}
				}
				else
				{
					fwverarray = new uint[0];
				}
			}
			else
			{
				fwverarray = new uint[0];
			}

			// HWVersion 정보 읽기
			XmlNode hwversionnode = identitynode.SelectSingleNode("HWVersion");
			// Hardware versions follow the same rules and also default to an empty array.
			if (hwversionnode != null)
			{
				XmlNodeList verlist = hwversionnode.SelectNodes("ver");
				if (verlist.Count > 0)
				{
					hwverarray = new uint[verlist.Count];
					int i = 0;
					foreach (XmlNode node in verlist)
					{
						hwverarray[i++] = uint.Parse(node.InnerText);
					}
				}
				else
				{
					hwverarray = new uint[0];
				}
			}
			else
			{
				hwverarray = new uint[0];
			}

			

			return new DescDevice_Identity(filepathname, communication, network, productcode, fwverarray, hwverarray);
		}
	}

	/// <summary>
	/// Device Collection information class.
	/// </summary>
	public class DeviceInformation
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="identity">Device identity object</param>
		/// <param name="devicename">Device name string</param>
		/// <param name="modelname">Model name string</param>
		/// <param name="devicetype">Device type name string</param>
		/// <param name="fileid">File ID string</param>
		/// <param name="bInternal">true if internal, false if external</param>
		public DeviceInformation(DEVICE_IDENTITY identity, string devicename, string modelname, string devicetype, string fileid, bool bInternal)
		{
			// Type matching is exact and case-sensitive; a string outside the listed ones leaves
			// DeviceType at the enum's default value while DeviceTypeName keeps the text.
			this.DeviceName = devicename;
			this.ModelName = modelname;
			this.DeviceTypeName = devicetype;
			if (devicetype.Equals("SERVO"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_SERVO;
			}
			else if (devicetype.Equals("SERVO2"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_SERVO2;
			}
			else if (devicetype.Equals("STEP"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_STEP;
			}
			else if (devicetype.Equals("STEP2"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_STEP2;
			}
			else if (devicetype.Equals("POS"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_POS;
			}
			else if (devicetype.Equals("MOTIONLINK"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_MOTIONLINK;
			}
			else if (devicetype.Equals("SPEED"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_SPEED;
			}
			else if (devicetype.Equals("DIO"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_DIO;
			}
			else if (devicetype.Equals("AD"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_AD;
			}
			else if (devicetype.Equals("DA"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_DA;
			}
			else if (devicetype.Equals("CNT"))
			{
				this.DeviceType = DEVICE_TYPE.Alleria_CNT;
			}
			this.DeviceFileID = fileid;
			this.Internal = bInternal;
			// Identity data is copied field by field: SWVersion and HWVersion share the array
			// instances of identity, and the communication string is not kept.
			this.Network = identity.Network;
			this.ProductCode = identity.ProductCode;
			this.SWVersion = identity.FWVersion;
			this.HWVersion = identity.HWVersion;
		}
		/// <summary>
		/// Device name string
		/// </summary>
		public readonly string DeviceName;
		/// <summary>
		/// Model name string
		/// </summary>
		public readonly string ModelName;
		/// <summary>
		/// Device type name string
		/// </summary>
		public readonly string DeviceTypeName;
		/// <summary>
		/// Device type value
		/// </summary>
		public readonly DEVICE_TYPE DeviceType;
		/// <summary>
		/// File ID string
		/// </summary>
		public readonly string DeviceFileID;
		/// <summary>
		/// true if internal, false if external
		/// </summary>
		public readonly bool Internal;
		/// <summary>
		/// Network type string
		/// </summary>
		public readonly string Network;
		/// <summary>
		/// Product code value
		/// </summary>
		public readonly uint ProductCode;
		/// <summary>
		/// Firmware version array
		/// </summary>
		public readonly uint[] SWVersion;
		/// <summary>
		/// Hardware version array
		/// </summary>
		public readonly uint[] HWVersion;
	}
}
