/*
 * Loads an EtherCAT device description by first running the base description load, then reparsing
 * the same stream as XML. It fills four sets of data in a fixed order: motion objects from a
 * separately referenced resource file, the EtherCAT object dictionary, the CiA402 operation-mode
 * monitors, and the SPEED parameter list with its categories. Each set is built in a local
 * collection and assigned to its property at the end of its step, so a failing step leaves its own
 * property untouched while earlier ones stay filled. DescriptionMotionObject,
 * DescriptionECATObject and DescriptionECATOPMode each parse one XML node, reading names in the
 * requested language and turning value or bit comments into lookup dictionaries.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;


namespace NetworkModule
{
	/// <summary>
	/// EtherCAT device description class.
	/// </summary>
	public class DescriptionDevice_EtherCAT : DescriptionDevice
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DescriptionDevice_EtherCAT() { }

		/// <summary>
		/// Module device description loading function.
		/// </summary>
		/// <param name="stream">Description file stream to be loaded</param>
		public override bool Load(Stream stream, string language, DEVICE_IDENTITY deviceidentity, string filename)
		{
			// The base load runs first, and its failure stops everything before any EtherCAT data
			// is read.
			if (base.Load(stream, language, deviceidentity, filename) == false)
				return false;

			XmlDocument doc = new XmlDocument();
			try
			{
				// Rewinding makes the parse start at the beginning no matter where base.Load left
				// the position; a stream that cannot seek throws here and, being inside the try,
				// makes Load return false just like a malformed document.
				stream.Position = 0;
				doc.Load(stream);
			}
			catch (Exception)
			{
				return false;
			}

			// MotionObject 영역 읽기
			if (LoadMotionObject(doc, language) == false)
				return false;

			// EtherCAT ObjectDictionary 읽기
			if (LoadEtherCATObject(doc, language) == false)
				return false;

			// StatusMonitor 읽기
			if (LoadStatusMonitor(doc, language) == false)
				return false;

			// ParameterList 읽기
			if (LoadParameterList(doc, language) == false)
				return false;

			// True only when all four loaders succeed; for example, a file without a SPEED
			// ParameterList still returns false after ECATObjects and ECATModeOfOperations have
			// already been filled.
			return true;
		}
		/// <summary>
		/// Motion Object information List. (ref referenced file included)
		/// </summary>
		public List<DescriptionMotionObject> MotionObjects { get; protected set; }

		/// <summary>
		/// Fails only when the MotionObject node is absent; problems with the referenced file are
		/// absorbed, leaving MotionObjects as an empty list and the method returning true.
		/// </summary>
		private bool LoadMotionObject(XmlDocument doc, string language)
		{
			List<DescriptionMotionObject> lstObject = new List<DescriptionMotionObject>();

			// <MotionObject> 부분으로 이동
			XmlNode motionobject = doc.SelectSingleNode("/ModelDesc/Model/VCP/MotionObject");
			if (motionobject == null)
				return false;

			// ref 속성을 확인 하여 파일이 있으면 파일읽기 수행
			XmlAttribute attrib_ref = motionobject.Attributes["ref"];
			// The MotionObject node must carry a ref attribute, whose value names the resource
			// file that holds the actual objects.
			LoadMotionObjectByRef(attrib_ref.Value, language, ref lstObject);

			// 모션 오브젝트 정보 목록 저장
			MotionObjects = lstObject;

			return true;
		}

		/// <summary>
		///  Object information list. Defined by device description file.
		/// </summary>
		public List<DescriptionECATObject> ECATObjects { get; protected set; }

		public Dictionary<int, string> ECATObjectCategory { get; protected set; }

		/// <summary>
		/// Every Object child becomes one DescriptionECATObject in document order; an
		/// ObjectDictionary with no Object children still succeeds, with an empty list.
		/// </summary>
		private bool LoadEtherCATObject(XmlDocument doc, string language)
		{
			List<DescriptionECATObject> lstObject = new List<DescriptionECATObject>();
			Dictionary<int, string> dicCategory = new Dictionary<int, string>();

			// <ObjectDictionary> 부분으로 이동
			XmlNode objectdictionary = doc.SelectSingleNode("/ModelDesc/Model/Function/EtherCAT/ObjectDictionary");
			if (objectdictionary == null)
				return false;

			// <Object> 부분 읽기
			foreach (XmlNode objectnode in objectdictionary.SelectNodes("Object"))
			{
				DescriptionECATObject objinfo = new DescriptionECATObject(objectnode, language);
				lstObject.Add(objinfo);
			}

			// 객체 정보 목록 저장
			ECATObjects = lstObject;
			ECATObjectCategory = dicCategory;

			return true;
		}

		/// <summary>
		/// Custom ECAT object information array
		/// </summary>
		public DescriptionECATObject[] ECATParameters { get; protected set; } = null;

		/// <summary>
		/// Custom ECAT object catgroy dictionary
		/// </summary>
		public Dictionary<int, string> ECATParameterCategory { get; protected set; } = null;

		/// <summary>
		/// Requires at least one Parameter and at least one Category under the SPEED ParameterList
		/// and returns false otherwise; parameters reuse DescriptionECATObject, so they are read
		/// with the same attributes and elements as dictionary objects.
		/// </summary>
		private bool LoadParameterList(XmlDocument doc, string language)
		{
			List<DescriptionECATObject> lstObject = new List<DescriptionECATObject>();
			Dictionary<int, string> dicCategory = new Dictionary<int, string>();

			XmlNodeList paramlist = doc.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Parameter");
			if (paramlist == null || paramlist.Count <= 0) return false;

			foreach (XmlNode objectnode in paramlist)
			{
				DescriptionECATObject objinfo = new DescriptionECATObject(objectnode, language);
				lstObject.Add(objinfo);
			}

			XmlNodeList categorylist = doc.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Category");
			if (categorylist == null || categorylist.Count <= 0) return false;

			foreach (XmlNode categorynode in categorylist)
			{
				// The no attribute must exist and be a decimal integer, or an exception leaves
				// Load; a repeated number makes Dictionary.Add throw, so category numbers must be
				// unique. For example, no="3" maps key 3 to that category's Name in the chosen
				// language.
				int no = int.Parse(categorynode.Attributes["no"].Value);
				GetElementStringWithLang(categorynode, "Name", language, false, out string categoryname);
				dicCategory.Add(no, categoryname);
			}

			// 객체 정보 목록 저장
			ECATParameters = lstObject.ToArray();
			// 객체 정보 목록 저장
			ECATParameterCategory = dicCategory;

			return true;
		}
		/// <summary>
		/// Modele ECAT Operation Mode object list
		/// </summary>
		public DescriptionECATOPMode[] ECATModeOfOperations { get; protected set; } = null;

		/// <summary>
		/// A missing StatusMonitor node fails the load, but a missing CiA402 child only gives an
		/// empty ECATModeOfOperations array.
		/// </summary>
		private bool LoadStatusMonitor(XmlDocument doc, string language)
		{
			List<DescriptionECATOPMode> lstObject = new List<DescriptionECATOPMode>();

			XmlNode statusmonitor = doc.SelectSingleNode("/ModelDesc/Model/Function/EtherCAT/StatusMonitor");
			if (statusmonitor == null)
				return false;

			// <Object> 부분 읽기
			XmlNode canopennode = statusmonitor.SelectSingleNode("CiA402");
			if (canopennode != null)
			{
				foreach (XmlNode objectnode in canopennode.SelectNodes("OperationMode"))
				{
					DescriptionECATOPMode objinfo = new DescriptionECATOPMode(objectnode, language);
					lstObject.Add(objinfo);
				}
			}

			ECATModeOfOperations = lstObject.ToArray();

			return true;
		}

		/// <summary>
		/// Adds straight into the caller's list; if the file cannot be parsed or has no
		/// /Objects/Object nodes, the list is left as it was and no error is reported.
		/// </summary>
		private void LoadMotionObjectByRef(string filename, string lang, ref List<DescriptionMotionObject> lstMotionObjects)
		{
			// 참조파일 읽기
			XmlDocument refdoc = new XmlDocument();
			Stream stream = DescriptionManager.FindResourceFile(filename);
			try
			{
				// Any exception from parsing is caught and ends the method quietly.
				refdoc.Load(stream);
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				if (stream != null)
					stream.Dispose();
			}

			// Object 목록 가져오기
			XmlNodeList objectnodelist = refdoc.SelectNodes("/Objects/Object");
			if (objectnodelist.Count <= 0)
				return;

			// Object 정보 목록에 추가
			foreach (XmlNode objectnode in objectnodelist)
			{
				lstMotionObjects.Add(new DescriptionMotionObject(objectnode, lang));
			}
		}
	}

	/// <summary>
	/// Motion Object information class
	/// </summary>
	public class DescriptionMotionObject : DescriptionBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="node">Motion Object node (Object node) of device description node</param>
		/// <param name="lang">Language</param>
		public DescriptionMotionObject(XmlNode node, string lang)
		{
			// ID is read as hex and cast to 16 bits, so higher bits are dropped; for example
			// 0x12345 becomes 0x2345.
			GetElementHexValue(node, "ID", false, out UInt32 value_int);
			this.ID = (UInt16)value_int;
			GetElementString(node, "Name", false, out string value_string);
			this.Name = value_string;
			// A missing Type element or any unlisted text gives INT, and "HEX" shares UINT with
			// "UINT"; matching is exact and case-sensitive.
			if (GetElementString(node, "Type", false, out value_string) == false) 
				this.ValueType = VALUE_TYPE.INT;
			else if (value_string.Equals("INT"))
				this.ValueType = VALUE_TYPE.INT;
			else if (value_string.Equals("UINT"))
				this.ValueType = VALUE_TYPE.UINT;
			else if (value_string.Equals("HEX"))
				this.ValueType = VALUE_TYPE.UINT;
			else if (value_string.Equals("FLOAT10"))
				this.ValueType = VALUE_TYPE.FLOAT10;
			else if (value_string.Equals("FLOAT100"))
				this.ValueType = VALUE_TYPE.FLOAT100;
			else
				this.ValueType = VALUE_TYPE.INT;
			GetElementString(node, "Category", false, out value_string);
			this.Category = value_string;
			GetElementString(node, "Description", false, out value_string);
			this.Description = value_string;

			this.CommentType = COMMENT_TYPE.NONE;
			this.ValueCommentDictionary = null;

			// Value_comments 노드 읽기
			if ((node.SelectSingleNode("Value_comments")) is XmlNode value_comments)
			{
				// Value and Bit children are both read; when both exist, the Bit block runs last
				// and replaces the dictionary and type, so bit comments win.
				XmlNodeList commentnodelist_value = value_comments.SelectNodes("Value");
				XmlNodeList commentnodelist_bit = value_comments.SelectNodes("Bit");

				// 오브젝트값을 코멘트로 변환하는 딕셔너리 생성
				if (commentnodelist_value.Count > 0)
				{
					this.CommentType = COMMENT_TYPE.VALUES;
					this.ValueCommentDictionary = new Dictionary<int, string>();
					foreach (XmlNode valuenode in commentnodelist_value)
					{
						XmlAttribute ValueAttrib = valuenode.Attributes["value"];
						int intval;
						if (ValueAttrib != null && int.TryParse(ValueAttrib.Value, out intval))
						{
							// Entries whose value attribute is missing or not a decimal integer
							// are skipped, while a repeated value makes Dictionary.Add throw.
							ValueCommentDictionary.Add(intval, valuenode.InnerText);
						}
					}
				}
				// 오브젝트 비트값을 코멘트로 변환하는 딕셔너리 생성
				if (commentnodelist_bit.Count > 0)
				{
					this.CommentType = COMMENT_TYPE.BITS;
					this.ValueCommentDictionary = new Dictionary<int, string>();
					foreach (XmlNode BitNode in commentnodelist_bit)
					{
						XmlAttribute ValueAttrib = BitNode.Attributes["value"];
						int intval;
						if (ValueAttrib != null && int.TryParse(ValueAttrib.Value, out intval))
						{
							// Bit entries are keyed by their value attribute too, not by a
							// separate bit attribute.
							ValueCommentDictionary.Add(intval, BitNode.InnerText);
						}
					}
				}
			}

		}
		/// <summary>
		/// ID value
		/// </summary>
		public UInt16 ID { get; private set; }
		/// <summary>
		/// Name string
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Category string
		/// </summary>
		public string Category { get; private set; }
		/// <summary>
		/// VALUE_TYPE enum value
		/// </summary>
		public VALUE_TYPE ValueType { get; private set; }
		/// <summary>
		/// Comment string
		/// </summary>
		public string Description { get; private set; }
		/// <summary>
		/// COMMENT_TYPE enum value
		/// </summary>
		public COMMENT_TYPE CommentType { get; private set; }
		/// <summary>
		/// Value Comment dictionary
		/// </summary>
		public Dictionary<int, string> ValueCommentDictionary { get; private set; }
		/// <summary>
		/// Returns the comment string for value.
		/// </summary>
		/// <param name="value">GIet comment for value</param>
		/// <returns>Returns value comment as string</returns>
		public string ConvertToComment(int value)
		{
			// Only value-style comments are looked up: with NONE the type check fails first, so
			// the null dictionary is never touched, and BITS returns "" even though entries exist.
			// Example: with {1:"On"}, ConvertToComment(1) gives "On" and ConvertToComment(2) gives
			// "".
			if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
			{
				return this.ValueCommentDictionary[value];
			}

			return "";
		}
		public bool IsValueContainComment(int value)
		{
			// Uses the same test as ConvertToComment, so it is true exactly when that method would
			// return a dictionary entry instead of "".
			if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
			{
				return true;
			}

			return false;
		}
	}


	/// <summary>
	/// Object-related information class
	/// </summary>
	public class DescriptionECATObject : DescriptionBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node">ECAT node information of device description(Object node)</param>
		/// <param name="lang">Language</param>
		public DescriptionECATObject(XmlNode node, string lang)
		{
			// Index is read as hex and truncated to 16 bits; sub is read as a decimal integer and
			// truncated to 8 bits, so sub="256" becomes 0.
			GetAttributeHexValue(node, "index", false, out UInt32 index);
			this.Index = (UInt16)index;
			GetAttributeInteger(node, "sub", false, out Int32 subindex);
			this.Subindex = (byte)subindex;
			GetAttributeInteger(node, "category", true, out Int32 category);
			this.Category = category;
			GetAttributeBool(node, "readonly", true, out Boolean readonlyvalue);
			this.IsReadonly = readonlyvalue;
			GetAttributeString(node, "datatype", true, out string datatypevalue);
			// Comparison is exact and case-sensitive; "hex" shares UINT with "uint", and any other
			// text, such as "INT", falls back to INT.
			if (datatypevalue.Equals("int")) 
				this.ValueType = VALUE_TYPE.INT;
			else if (datatypevalue.Equals("uint"))
				this.ValueType = VALUE_TYPE.UINT;
			else if (datatypevalue.Equals("bool"))
				this.ValueType = VALUE_TYPE.BOOL;
			else if (datatypevalue.Equals("hex"))
				this.ValueType = VALUE_TYPE.UINT;
			else if (datatypevalue.Equals("string"))
				this.ValueType = VALUE_TYPE.STRING;
			else if (datatypevalue.Equals("struct"))
				this.ValueType = VALUE_TYPE.STRUCT;
			else
				this.ValueType = VALUE_TYPE.INT;
			if (GetAttributeString(node, "effective", false, out string effectivevalue))
			{
				this.EffectiveString = effectivevalue;
				// Letters A to D select the effective timing; any other letter keeps
				// EffectiveString but leaves Effective at the enum's default value.
				if (this.EffectiveString.Equals("A"))
					this.Effective = EFFECTIVE.IMMEDIATE;
				else if (this.EffectiveString.Equals("B"))
					this.Effective = EFFECTIVE.AFTER_STOP;
        else if (this.EffectiveString.Equals("C"))
          this.Effective = EFFECTIVE.AFTER_CONFIG;
                else if (this.EffectiveString.Equals("D"))
					this.Effective = EFFECTIVE.AFTER_POWEROFF;
			}
			else
			{
				this.EffectiveString = effectivevalue;
				this.Effective = EFFECTIVE.NONE;
			}
			GetAttributeBool(node, "save", true, out Boolean savevalue);
			this.Saved = savevalue;

			// default attribute 값을 읽을 수 없다면 0으로 초기화 한다.
			GetAttributeUnsignedInteger(node, "size", true, out UInt32 sizevalue);
			// The size is cast to a byte, so values above 255 wrap around; for example 256 becomes
			// 0.
			this.Size = (byte)sizevalue;

			// node 정보들을 읽는다.
			GetElementStringWithLang(node, "Name", lang, false, out string name);
			this.Name = name;
			GetElementString(node, "Unit", true, out string unit);
			this.Unit = unit;
      // Range checking is turned on only when both Min and Max parse; the && skips reading Max
      // when Min fails, and both limits then read as 0.
      if (GetElementInteger(node, "Min", false, out int minvalue)
        && GetElementInteger(node, "Max", false, out int maxvalue))
      {
        this.CheckRange = true;
        this.MinValue = minvalue;
        this.MaxValue = maxvalue;
      }
      else
      {
        this.CheckRange = false;
        this.MinValue = 0;
        this.MaxValue = 0;
      }
			// default element 값을 읽을 수 없다면 0으로 초기화 한다.
			GetElementInteger(node, "Default", true, out Int32 defaultvalue);
			this.DefaultValue = defaultvalue;

			// ValueComments, BitComments 가 있다면 값을 읽어서 이를 딕셔너리에 추가하여 코멘트 변환 시 이를 사용할 수 있도록 함.
			this.CommentType = COMMENT_TYPE.NONE;
			this.ValueCommentDictionary = null;
			
			// Value Comments 노드 읽기
			if ((node.SelectSingleNode("ValueComments")) is XmlNode valuecomments)
			{
				// ValueComments 정보 읽기
				XmlNodeList commentnodelist = valuecomments.SelectNodes("ValueComment");
				// ValueComments takes precedence: BitComments is read only when no ValueComments
				// node exists, and an empty ValueComments node leaves CommentType as NONE without
				// falling back to bits.
				if (commentnodelist.Count > 0)
				{
					this.CommentType = COMMENT_TYPE.VALUES;
					this.ValueCommentDictionary = new Dictionary<int, string>();
					if (commentnodelist.Count > 0)
					{
						foreach (XmlNode valuenode in commentnodelist)
						{
							XmlAttribute ValueAttrib = valuenode.Attributes["value"];
							int intval;
							if (ValueAttrib != null && int.TryParse(ValueAttrib.Value, out intval))
							{
								// Only entries with an integer value attribute are kept; a
								// repeated value makes Dictionary.Add throw.
								ValueCommentDictionary.Add(intval, valuenode.InnerText);
							}
						}
					}
				}
			}
			// Bit Comments 노드 읽기
			else if ((node.SelectSingleNode("BitComments")) is XmlNode bitcomments)
			{
				// BitComments 정보 읽기
				XmlNodeList commentnodelist = bitcomments.SelectNodes("BitComment");
				if (commentnodelist.Count > 0)
				{
					this.CommentType = COMMENT_TYPE.BITS;
					this.ValueCommentDictionary = new Dictionary<int, string>();
					if (commentnodelist.Count > 0)
					{
						foreach (XmlNode valuenode in commentnodelist)
						{
							// Bit comments are keyed by the bit attribute, so bit="3" stores its
							// text under key 3, the bit position.
							XmlAttribute ValueAttrib = valuenode.Attributes["bit"];
							int intval;
							if (ValueAttrib != null && int.TryParse(ValueAttrib.Value, out intval))
							{
								ValueCommentDictionary.Add(intval, valuenode.InnerText);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// index value
		/// </summary>
		public UInt16 Index { get; private set; }

		/// <summary>
		/// Subindex value
		/// </summary>
		public Byte Subindex { get; private set; }

		/// <summary>
		/// Name of object
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Unit of object
		/// </summary>
		public string Unit { get; private set; }

		/// <summary>
		/// object size
		/// </summary>
		public Byte Size { get; private set; }

		/// <summary>
		/// category index
		/// </summary>
		public int Category { get; private set; }

		/// <summary>
		/// value is constant or not
		/// </summary>
		public Boolean IsReadonly { get; private set; }

		/// <summary>
		/// object is saved or not
		/// </summary>
		public Boolean Saved { get; private set; }

		/// <summary>
		/// object value type
		/// </summary>
		public VALUE_TYPE ValueType { get; private set; }

		/// <summary>
		/// object effecitve enum value
		/// </summary>
		public EFFECTIVE Effective { get; private set; }

		/// <summary>
		/// object effecitve string
		/// </summary>
		public string EffectiveString { get; private set; }

		/// <summary>
		/// object value range is desined or not
		/// </summary>
		public bool CheckRange { get; private set; }

		/// <summary>
		/// Minimum value of object
		/// </summary>
		public int MinValue { get; private set; }

		/// <summary>
		/// Maximum value of object
		/// </summary>
		public int MaxValue { get; private set; }
  
		/// <summary>
		/// Initial value of object
		/// </summary>
		public int DefaultValue { get; private set; }

		/// <summary>
		/// Comment type
		/// </summary>
		public COMMENT_TYPE CommentType { get; private set; }

		/// <summary>
		/// Comment information dictionary of object value
		/// </summary>
		public Dictionary<int, string> ValueCommentDictionary { get; private set; }

		/// <summary>
		/// Converts the value to comment and returns the comment by using comment dictionary.
		/// </summary>
		/// <param name="value">value to be converted</param>
		/// <returns>Comment for value</returns>
		public string ConvertToComment(int value)
		{
			// Same rule as the motion object: only VALUES comments are returned, and NONE stops at
			// the type test before the null dictionary is used.
			if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
			{
				return this.ValueCommentDictionary[value];
			}

			return "";
		}

		public bool IsValueContainComment(int value)
		{
			// True exactly when ConvertToComment would return an entry rather than "".
			if (this.CommentType == COMMENT_TYPE.VALUES && this.ValueCommentDictionary.ContainsKey(value))
			{
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// Modele ECAT Operation Mode object list
	/// </summary>
	public class DescriptionECATOPMode : DescriptionBase
	{
		/// <summary>
		/// Watch Object list
		/// </summary>
		public ECATDataObjectInfo[] WatchObjects { get; private set; } = new ECATDataObjectInfo[0];

		/// <summary>
		/// Data Object list
		/// </summary>
		public ECATDataObjectInfo[] DataObjects { get; private set; } = new ECATDataObjectInfo[0];

		/// <summary>
		/// Bit Object list
		/// </summary>
		public ECATBitObjectInfo[] BitObjects { get; private set; } = new ECATBitObjectInfo[0];

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="node">node of device description</param>
		/// <param name="lang">target language</param>
		public DescriptionECATOPMode(XmlNode node, string lang)
		{
			// value 읽기
			GetAttributeInteger(node, "value", false, out int value);
			// The value attribute is narrowed to a signed byte, so negative modes such as -1 keep
			// their value while 255 would become -1.
			this.Mode = (sbyte)value;

			// name 읽기
			GetAttributeString(node, "name", false, out string name);
			this.Name = name;

			List<ECATDataObjectInfo> lstwatchobjects = new List<ECATDataObjectInfo>();

			// WatchObject, BitObject and DataObject entries are each read in document order into
			// their own array; index and sub are parsed as hex and then truncated to 16 and 8
			// bits.
			foreach (XmlNode objectnode in node.SelectNodes("WatchObject"))
			{
				GetAttributeHexValue(objectnode, "index", false, out uint index);
				GetAttributeHexValue(objectnode, "sub", false, out uint sub);
				GetAttributeString(objectnode, "txrx", false, out string txrx);
				ECAT_TXRX _txrx = ECAT_TXRX.None;
				// The txrx text is matched ignoring case, so "TX" gives Tx; any other text leaves
				// None.
				if (txrx.Equals("tx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Tx;
				}
				else if (txrx.Equals("rx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Rx;
				}
				GetElementStringWithLang(objectnode, "Name", lang, false, out string valuename);
				lstwatchobjects.Add(new ECATDataObjectInfo
				{
					Index = (UInt16)index,
					Sub = (byte)sub,
					TxRx = _txrx,
					Name = valuename
				});
			}

			this.WatchObjects = lstwatchobjects.ToArray();

			List<ECATBitObjectInfo> lstbits = new List<ECATBitObjectInfo>();
			foreach (XmlNode objectnode in node.SelectNodes("BitObject"))
			{
				GetAttributeHexValue(objectnode, "index", false, out uint index);
				GetAttributeHexValue(objectnode, "sub", false, out uint sub);
				GetAttributeString(objectnode, "txrx", false, out string txrx);
				ECAT_TXRX _txrx = ECAT_TXRX.None;
				if (txrx.Equals("tx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Tx;
				}
				else if (txrx.Equals("rx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Rx;
				}
				GetElementStringWithLang(objectnode, "Name", lang, false, out string valuename);
				List<BITITEM_INFO> bititeminfolist = new List<BITITEM_INFO>();
				int maxbitno = 0;
				// Bit numbers come from the decimal no attribute; the largest one seen decides the
				// array size, and because maxbitno starts at 0, negative numbers never raise it.
				foreach (XmlNode bitnode in objectnode.SelectNodes("Bit"))
				{
					GetAttributeInteger(bitnode, "no", false, out int bitno);
					bititeminfolist.Add(new BITITEM_INFO { BitNo = (byte)bitno, Name = bitnode.InnerText });
					if (bitno > maxbitno)
					{
						maxbitno = bitno;
					}
				}
				// Placement below does not depend on this order, since each name goes to its own
				// slot; among repeated bit numbers, the one that comes last after sorting keeps
				// the slot.
				bititeminfolist.Sort((a, b) => a.BitNo.CompareTo(b.BitNo));
				string[] bits;
				// The array holds 8, 16 or 32 names depending on the highest bit number; for
				// example, bits 0, 3 and 9 give a 16-slot array with names at 0, 3 and 9 and null
				// elsewhere.
				if (maxbitno < 8)
				{
					bits = new string[8];
				}
				else if(maxbitno < 16)
				{
					bits = new string[16];
				}
				else
				{
					bits = new string[32];
				}
				foreach (BITITEM_INFO bititem in bititeminfolist)
				{
					// Bit numbers of 32 or more, and negative ones that wrap to large byte values
					// (-1 becomes 255), fall outside the array and are dropped.
					if (bititem.BitNo < bits.Length)
					{
						bits[bititem.BitNo] = bititem.Name;
					}
				}
				lstbits.Add(new ECATBitObjectInfo
				{
					Index = (UInt16)index,
					Sub = (byte)sub,
					Name = valuename,
					TxRx = _txrx,
					Bits = bits
				});
			}

			this.BitObjects = lstbits.ToArray();

			List<ECATDataObjectInfo> lstdataobjects = new List<ECATDataObjectInfo>();

			foreach (XmlNode objectnode in node.SelectNodes("DataObject"))
			{
				GetAttributeHexValue(objectnode, "index", false, out uint index);
				GetAttributeHexValue(objectnode, "sub", false, out uint sub);
				GetAttributeString(objectnode, "txrx", false, out string txrx);
				ECAT_TXRX _txrx = ECAT_TXRX.None;
				if (txrx.Equals("tx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Tx;
				}
				else if (txrx.Equals("rx", StringComparison.CurrentCultureIgnoreCase))
				{
					_txrx = ECAT_TXRX.Rx;
				}
				GetElementStringWithLang(objectnode, "Name", lang, false, out string valuename);
				lstdataobjects.Add(new ECATDataObjectInfo
				{
					Index = (UInt16)index,
					Sub = (byte)sub,
					TxRx = _txrx,
					Name = valuename
				});
			}

			this.DataObjects = lstdataobjects.ToArray();
		}

		/// <summary>
		/// mode value
		/// </summary>
		public sbyte Mode { get; private set; }

		/// <summary>
		/// mode name
		/// </summary>
		public string Name { get; private set; }
	}

	/// <summary>
	/// ECAT object info class
	/// </summary>
	public class ECATDataObjectInfo
	{
		/// <summary>
		/// Index
		/// </summary>
		public UInt16 Index;
		/// <summary>
		/// Sub index
		/// </summary>
		public Byte Sub;
		/// <summary>
		/// Communication method value
		/// </summary>
		public ECAT_TXRX TxRx;
		/// <summary>
		/// Object name string
		/// </summary>
		public string Name;
	}

	/// <summary>
	/// ECAT Bit object info class
	/// </summary>
	public class ECATBitObjectInfo
	{
		/// <summary>
		/// Index
		/// </summary>
		public UInt16 Index;
		/// <summary>
		/// Sub index
		/// </summary>
		public Byte Sub;
		/// <summary>
		/// Comminication method value
		/// </summary>
		public ECAT_TXRX TxRx;
		/// <summary>
		/// Bit object name
		/// </summary>
		public string Name;
		/// <summary>
		/// Name string array of bits
		/// </summary>
		public string[] Bits = new string[0];
	}

}
