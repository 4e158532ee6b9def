/*
 * Maps device messages to and from XML through XmlSerializer. It covers an ONVIF analytics
 * metadata stream of frames, objects and shapes, plus SOAP 1.2 envelopes for people-count and
 * heat-map searches. For each search the types form four messages: a start command, a reply
 * carrying an int SearchToken, a continue command that carries a SearchToken back, and a result
 * reply with a SearchState and the data. The nested classes hold no logic; their attributes fix
 * element and attribute names, namespaces and nesting, so renaming a property or moving an
 * attribute changes the XML. SerializeXml turns any of these objects into a string and
 * DeserializeXml turns a string into the type the caller names; each swallows every exception and
 * returns an empty string or null instead.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SyneLin
{
    /// <summary>
    /// Serves only as a container. It has no fields, and its nested types are reached by qualified
    /// name, such as DeviceMessageXML.GetPeopleCountSendMsg.GetPeopleCountStart.Envelope. Its own
    /// two static methods do all the serializing.
    /// </summary>
    public class DeviceMessageXML
    {
        /*
            1-1 Metadata
        */
        #region Metadata
        public class PeopleCountMetadata
        {
            #region PeopleCountInformation
            /// <summary>
            /// PeopleCountMetadata groups the metadata-stream classes with these four string
            /// constants. RuleTypeRegional and RuleTypeLine repeat the exact strings of the
            /// same-named fields in GetPeopleCountSendMsg. Every property these could fill is a
            /// plain string, so neither serializer checks that a RuleType or Direction holds one of
            /// these values.
            /// </summary>
            public static readonly string RuleTypeRegional = "ManNumDetection";
            public static readonly string RuleTypeLine = "NumberStat";
            /// <summary>
            /// The field names say ClockWise and Anticlockwise, but the values are "LeftToRight"
            /// and "RightToLeft". The value is what would be written into XML or compared, so match
            /// on the string, not on the field name.
            /// </summary>
            public static readonly string allowLineDirection_ClockWise = "LeftToRight";
            public static readonly string allowLineDirection_Anticlockwise = "RightToLeft";
            #endregion

            #region PeopleCountMetadata
            /// <summary>
            /// Root of the metadata document: XmlRoot makes the outer element MetadataStream in the
            /// ONVIF schema namespace. AnonymousType = true marks the type as having no named XML
            /// type of its own. Pass typeof(MetadataStream) to DeserializeXml; a document whose
            /// root differs in name or namespace fails and yields null.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            [XmlRoot(Namespace = "http://www.onvif.org/ver10/schema", IsNullable = false)]
            public class MetadataStream
            {

                /// <summary>
                /// Left null when the incoming XML has no VideoAnalytics child. It is also skipped
                /// on output while null, since XmlSerializer omits null elements that are not
                /// marked nullable.
                /// </summary>
                private MetadataStreamVideoAnalytics videoAnalyticsField;

                /// <summary>
                /// The element name comes from the property name and inherits the ONVIF schema
                /// namespace from the class's XmlType, so no XmlElement attribute is needed.
                /// </summary>
                public MetadataStreamVideoAnalytics VideoAnalytics
                {
                    get
                    {
                        return this.videoAnalyticsField;
                    }
                    set
                    {
                        this.videoAnalyticsField = value;
                    }
                }
            }

            /// <summary>
            /// Every class in this region repeats the same XmlType namespace. Child elements are
            /// matched in that namespace, so children that sit in another namespace deserialize
            /// with those members left null or zero.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalytics
            {

                /// <summary>
                /// A single Frame element; the type holds no array here, so this model carries one
                /// frame per VideoAnalytics.
                /// </summary>
                private MetadataStreamVideoAnalyticsFrame frameField;

                public MetadataStreamVideoAnalyticsFrame Frame
                {
                    get
                    {
                        return this.frameField;
                    }
                    set
                    {
                        this.frameField = value;
                    }
                }
            }

            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrame
            {

                /// <summary>
                /// All three fields start null and stay null when the matching XML is absent, so
                /// readers of a deserialized frame should test each before use.
                /// </summary>
                private MetadataStreamVideoAnalyticsFrameTransformation transformationField;

                private MetadataStreamVideoAnalyticsFrameObject[] objectField;

                private string propertyField;

                public MetadataStreamVideoAnalyticsFrameTransformation Transformation
                {
                    get
                    {
                        return this.transformationField;
                    }
                    set
                    {
                        this.transformationField = value;
                    }
                }

                /// <summary>
                /// XmlElement("Object") on an array flattens it: each item is written as its own
                /// &lt;Object&gt; element directly under &lt;Frame&gt;, with no wrapping list
                /// element. Every &lt;Object&gt; sibling read back becomes one array entry, in
                /// document order.
                /// </summary>
                [XmlElement("Object")]
                public MetadataStreamVideoAnalyticsFrameObject[] Object
                {
                    get
                    {
                        return this.objectField;
                    }
                    set
                    {
                        this.objectField = value;
                    }
                }

                /// <summary>
                /// XmlAttribute turns Property into an attribute of &lt;Frame&gt; rather than a
                /// child element; a null value omits the attribute.
                /// </summary>
                [XmlAttribute]
                public string Property
                {
                    get
                    {
                        return this.propertyField;
                    }
                    set
                    {
                        this.propertyField = value;
                    }
                }
            }

            /// <summary>
            /// Holds the frame's coordinate transform as two children, Translate then Scale. Each
            /// is its own class even though both carry only x and y.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameTransformation
            {

                private MetadataStreamVideoAnalyticsFrameTransformationTranslate translateField;

                private MetadataStreamVideoAnalyticsFrameTransformationScale scaleField;

                public MetadataStreamVideoAnalyticsFrameTransformationTranslate Translate
                {
                    get
                    {
                        return this.translateField;
                    }
                    set
                    {
                        this.translateField = value;
                    }
                }

                public MetadataStreamVideoAnalyticsFrameTransformationScale Scale
                {
                    get
                    {
                        return this.scaleField;
                    }
                    set
                    {
                        this.scaleField = value;
                    }
                }
            }

            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameTransformationTranslate
            {

                /// <summary>
                /// Backing fields default to 0, which is also what an absent x or y attribute
                /// leaves behind. After deserializing, a missing coordinate and a real 0 therefore
                /// look the same.
                /// </summary>
                private decimal xField;

                private decimal yField;

                /// <summary>
                /// Lowercase x and y are the literal attribute names, and XML names are
                /// case-sensitive, so renaming these properties to X or Y would stop them matching.
                /// Attribute text must parse as an xs:decimal, such as "0.5" or "-1". Anything else
                /// throws inside the serializer, which DeserializeXml turns into null for the whole
                /// document.
                /// </summary>
                [XmlAttribute]
                public decimal x
                {
                    get
                    {
                        return this.xField;
                    }
                    set
                    {
                        this.xField = value;
                    }
                }

                [XmlAttribute]
                public decimal y
                {
                    get
                    {
                        return this.yField;
                    }
                    set
                    {
                        this.yField = value;
                    }
                }
            }

            /// <summary>
            /// Same x/y attribute layout as Translate, but a distinct type, so an instance of one
            /// cannot be assigned to the other's property.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameTransformationScale
            {

                private decimal xField;

                private decimal yField;

                [XmlAttribute]
                public decimal x
                {
                    get
                    {
                        return this.xField;
                    }
                    set
                    {
                        this.xField = value;
                    }
                }

                [XmlAttribute]
                public decimal y
                {
                    get
                    {
                        return this.yField;
                    }
                    set
                    {
                        this.yField = value;
                    }
                }
            }

            /// <summary>
            /// One detected object: ObjectId and Type are attributes of &lt;Object&gt;, and
            /// Appearance is its child element.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObject
            {

                private MetadataStreamVideoAnalyticsFrameObjectAppearance appearanceField;

                /// <summary>
                /// Typed as int, so an ObjectId attribute that is missing reads as 0. One that is
                /// non-numeric or outside the int range makes deserialization fail, and
                /// DeserializeXml then returns null.
                /// </summary>
                private int objectIdField;

                private string typeField;

                public MetadataStreamVideoAnalyticsFrameObjectAppearance Appearance
                {
                    get
                    {
                        return this.appearanceField;
                    }
                    set
                    {
                        this.appearanceField = value;
                    }
                }

                [XmlAttribute]
                public int ObjectId
                {
                    get
                    {
                        return this.objectIdField;
                    }
                    set
                    {
                        this.objectIdField = value;
                    }
                }

                /// <summary>
                /// This Type is an attribute on &lt;Object&gt;. It is separate from the Type
                /// element inside ClassCandidate, and the two are filled independently.
                /// </summary>
                [XmlAttribute]
                public string Type
                {
                    get
                    {
                        return this.typeField;
                    }
                    set
                    {
                        this.typeField = value;
                    }
                }
            }

            /// <summary>
            /// Appearance splits into Shape and Class; either may be null when its element is
            /// missing.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearance
            {

                private MetadataStreamVideoAnalyticsFrameObjectAppearanceShape shapeField;

                private MetadataStreamVideoAnalyticsFrameObjectAppearanceClass classField;

                public MetadataStreamVideoAnalyticsFrameObjectAppearanceShape Shape
                {
                    get
                    {
                        return this.shapeField;
                    }
                    set
                    {
                        this.shapeField = value;
                    }
                }

                public MetadataStreamVideoAnalyticsFrameObjectAppearanceClass Class
                {
                    get
                    {
                        return this.classField;
                    }
                    set
                    {
                        this.classField = value;
                    }
                }
            }

            /// <summary>
            /// Geometry of an object: a Polygon, a Line and a Direction, each optional. Polygon and
            /// Line use different point classes with identical x/y attributes, so a point array
            /// built for one cannot be assigned to the other without copying.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearanceShape
            {

                private MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint[] polygonField;

                private MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint1[] lineField;

                private string directionField;

                /// <summary>
                /// XmlArrayItem makes Polygon a wrapped list. The XML is a &lt;Polygon&gt; element
                /// containing one &lt;Point&gt; element per array entry, in array order, each with
                /// x and y attributes.
                /// </summary>
                [XmlArrayItem("Point", IsNullable = false)]
                public MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint[] Polygon
                {
                    get
                    {
                        return this.polygonField;
                    }
                    set
                    {
                        this.polygonField = value;
                    }
                }

                /// <summary>
                /// Same wrapped layout as Polygon: &lt;Line&gt; containing &lt;Point&gt; children.
                /// Both lists use the item name "Point"; the enclosing element decides which array
                /// a point lands in.
                /// </summary>
                [XmlArrayItem("Point", IsNullable = false)]
                public MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint1[] Line
                {
                    get
                    {
                        return this.lineField;
                    }
                    set
                    {
                        this.lineField = value;
                    }
                }

                /// <summary>
                /// No XmlAttribute here, so Direction travels as a child element with text content,
                /// unlike x and y, which are attributes.
                /// </summary>
                public string Direction
                {
                    get
                    {
                        return this.directionField;
                    }
                    set
                    {
                        this.directionField = value;
                    }
                }
            }


            /// <summary>
            /// Point of a Polygon; x and y are decimal attributes that default to 0 when absent.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint
            {

                private decimal xField;

                private decimal yField;

                [XmlAttribute]
                public decimal x
                {
                    get
                    {
                        return this.xField;
                    }
                    set
                    {
                        this.xField = value;
                    }
                }

                [XmlAttribute]
                public decimal y
                {
                    get
                    {
                        return this.yField;
                    }
                    set
                    {
                        this.yField = value;
                    }
                }
            }

            /// <summary>
            /// Point of a Line, laid out exactly like the Polygon point but kept as a separate type
            /// to match the separate Line array.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearanceShapePoint1
            {

                private decimal xField;

                private decimal yField;

                [XmlAttribute]
                public decimal x
                {
                    get
                    {
                        return this.xField;
                    }
                    set
                    {
                        this.xField = value;
                    }
                }

                [XmlAttribute]
                public decimal y
                {
                    get
                    {
                        return this.yField;
                    }
                    set
                    {
                        this.yField = value;
                    }
                }
            }

            /// <summary>
            /// Wrapper whose only child is ClassCandidate. It adds one element level,
            /// &lt;Class&gt;&lt;ClassCandidate&gt;…&lt;/ClassCandidate&gt;&lt;/Class&gt;, and holds
            /// no data of its own.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearanceClass
            {

                private MetadataStreamVideoAnalyticsFrameObjectAppearanceClassClassCandidate classCandidateField;

                public MetadataStreamVideoAnalyticsFrameObjectAppearanceClassClassCandidate ClassCandidate
                {
                    get
                    {
                        return this.classCandidateField;
                    }
                    set
                    {
                        this.classCandidateField = value;
                    }
                }
            }

            /// <summary>
            /// Holds a single Type child element with text content. It is an element, not an
            /// attribute, in contrast to the Type attribute on &lt;Object&gt;.
            /// </summary>
            [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
            public class MetadataStreamVideoAnalyticsFrameObjectAppearanceClassClassCandidate
            {

                private string typeField;

                public string Type
                {
                    get
                    {
                        return this.typeField;
                    }
                    set
                    {
                        this.typeField = value;
                    }
                }
            }
            #endregion
        }  
        #endregion
        /*
            1-2 Command
        */
        #region Command
        public class GetPeopleCountSendMsg
        {
            #region Common PeopleCount GetConfigXML
            /// <summary>
            /// Text for SearchPeopleCount.ReportType. The field names and their values differ:
            /// ReportTypeDay holds "Hour", ReportTypeMonth "Day" and ReportTypeYear "Month". Only
            /// the value goes onto the wire, so choose the constant by the string the device must
            /// see.
            /// </summary>
            public static readonly string ReportTypeDay = "Hour";
            public static readonly string ReportTypeMonth = "Day";
            public static readonly string ReportTypeYear = "Month";
            /// <summary>
            /// Same strings as the constants in PeopleCountMetadata, here for
            /// SearchPeopleCount.RuleType. RuleType is a plain string, so any other text would also
            /// serialize without complaint.
            /// </summary>
            public static readonly string RuleTypeRegional = "ManNumDetection";
            public static readonly string RuleTypeLine = "NumberStat";
            #endregion

            /*
                A. Start search command
            */
            #region Start search command
            public class GetPeopleCountStart
            {
                #region Command
                /// <summary>
                /// Start-of-search request: the root is Envelope in the SOAP 1.2 envelope
                /// namespace, with a Body child. No Header type exists here, so serializing this
                /// produces an envelope with a body only. This Envelope is a different type from
                /// the other nested Envelope classes, so pick the one whose Body holds the wanted
                /// message.
                /// </summary>
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private SearchPeopleCount searchPeopleCountField;

                    /// <summary>
                    /// XmlElement(Namespace) moves the SearchPeopleCount element out of the
                    /// envelope namespace into the AI service namespace. Without it the element
                    /// would inherit the SOAP namespace of EnvelopeBody.
                    /// </summary>
                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public SearchPeopleCount SearchPeopleCount
                    {
                        get
                        {
                            return this.searchPeopleCountField;
                        }
                        set
                        {
                            this.searchPeopleCountField = value;
                        }
                    }
                }

                /// <summary>
                /// Search parameters. No member sets Order, so XmlSerializer writes the elements in
                /// reflected member order, which in practice is declaration order. Reordering these
                /// properties can therefore reorder the XML.
                /// </summary>
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                public class SearchPeopleCount
                {

                    /// <summary>
                    /// StartTime and EndTime are strings, so nothing here checks their format or
                    /// that the start precedes the end. GetDateTimeString produces text of the form
                    /// year-MM-ddTHH:mm:ssZ.
                    /// </summary>
                    private string startTimeField;

                    private string endTimeField;

                    /// <summary>
                    /// MinStayTime is a byte, so it can only carry 0 through 255; a wider value has
                    /// to be cast or clamped before assignment. Being a value type with no
                    /// Specified pattern, its element is always written, with 0 when unset.
                    /// </summary>
                    private byte minStayTimeField;

                    private string reportTypeField;

                    private string ruleTypeField;

                    /// <summary>
                    /// channel is a byte too (0 to 255), and its lowercase property name is the
                    /// literal element name &lt;channel&gt;.
                    /// </summary>
                    private byte channelField;

                    public string StartTime
                    {
                        get
                        {
                            return this.startTimeField;
                        }
                        set
                        {
                            this.startTimeField = value;
                        }
                    }

                    public string EndTime
                    {
                        get
                        {
                            return this.endTimeField;
                        }
                        set
                        {
                            this.endTimeField = value;
                        }
                    }

                    public byte MinStayTime
                    {
                        get
                        {
                            return this.minStayTimeField;
                        }
                        set
                        {
                            this.minStayTimeField = value;
                        }
                    }

                    public string ReportType
                    {
                        get
                        {
                            return this.reportTypeField;
                        }
                        set
                        {
                            this.reportTypeField = value;
                        }
                    }

                    public string RuleType
                    {
                        get
                        {
                            return this.ruleTypeField;
                        }
                        set
                        {
                            this.ruleTypeField = value;
                        }
                    }

                    public byte channel
                    {
                        get
                        {
                            return this.channelField;
                        }
                        set
                        {
                            this.channelField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion
            /*
                B. Get next result command
            */
            #region Get next result command
            public class GetPeopleCountContinue
            {
                #region Command
                /// <summary>
                /// Continue request: the same SOAP envelope shape as the start request, but the
                /// Body carries GetPeopleCountResult, which holds only a SearchToken.
                /// </summary>
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private GetPeopleCountResult getPeopleCountResultField;

                    /// <summary>
                    /// Placed in the AI service namespace the same way as SearchPeopleCount in the
                    /// start request.
                    /// </summary>
                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public GetPeopleCountResult GetPeopleCountResult
                    {
                        get
                        {
                            return this.getPeopleCountResultField;
                        }
                        set
                        {
                            this.getPeopleCountResultField = value;
                        }
                    }
                }

                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                public class GetPeopleCountResult
                {

                    /// <summary>
                    /// An int, matching SearchPeopleCountResponse.SearchToken in the token reply,
                    /// so a token read from that reply can be copied here unchanged. It is always
                    /// serialized, with 0 when never set.
                    /// </summary>
                    private int searchTokenField;

                    public int SearchToken
                    {
                        get
                        {
                            return this.searchTokenField;
                        }
                        set
                        {
                            this.searchTokenField = value;
                        }
                    } 
                }
                #endregion
            }
            #endregion
            /// <summary>
            /// Formats dt as year-month-dayThour:minute:secondZ. Month, day, hour, minute and
            /// second each get a leading "0" when below 10, so every one is two digits; the year is
            /// the plain integer, so a year below 1000 has fewer than four digits. Milliseconds are
            /// dropped. The trailing Z is literal: dt.Kind is not read and no conversion to UTC is
            /// made. For month 3, day 7, hour 9, minute 5 and second 0, the result ends
            /// "-03-07T09:05:00Z".
            /// </summary>
            public static string GetDateTimeString(DateTime dt)
            {
                string datetime_str = "{0}-{1}-{2}T{3}:{4}:{5}Z";
                return string.Format(datetime_str, dt.Year,
                    (dt.Month < 10 ? "0" + dt.Month.ToString() : dt.Month.ToString()),
                    (dt.Day < 10 ? "0" + dt.Day.ToString() : dt.Day.ToString()),
                    (dt.Hour < 10 ? "0" + dt.Hour.ToString() : dt.Hour.ToString()),
                    (dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString()),
                    (dt.Second < 10 ? "0" + dt.Second.ToString() : dt.Second.ToString()));
            }
        }
        #endregion

        
        #region Response
        /// <summary>
        /// Reply types for the people-count search: RecvTokenMsg pairs with the start request and
        /// RecvPeopleListMsg with each continue request. Each is read by passing its nested
        /// Envelope type to DeserializeXml and casting the result.
        /// </summary>
        public class GetPeopleCountRecvMsg
        {
            /*
                A. Return search token
            */
            #region Return search token
            public class RecvTokenMsg
            {
                #region Response
                /// <summary>
                /// Root Envelope in the SOAP 1.2 namespace. Its Body must contain
                /// SearchPeopleCountResponse in the AI service namespace for the token to be picked
                /// up.
                /// </summary>
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private SearchPeopleCountResponse searchPeopleCountResponseField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public SearchPeopleCountResponse SearchPeopleCountResponse
                    {
                        get
                        {
                            return this.searchPeopleCountResponseField;
                        }
                        set
                        {
                            this.searchPeopleCountResponseField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                public class SearchPeopleCountResponse
                {

                    /// <summary>
                    /// A missing SearchToken element leaves 0, so after deserializing, a token of 0
                    /// cannot be told apart from no token at all.
                    /// </summary>
                    private int searchTokenField;

                    public int SearchToken
                    {
                        get
                        {
                            return this.searchTokenField;
                        }
                        set
                        {
                            this.searchTokenField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion
            /*
                B. Return search results
            */
            #region Return search results
            public class RecvPeopleListMsg
            {
                #region Response
                /// <summary>
                /// Root of the result reply. DeserializeXml with this type returns null only when
                /// the root itself is not Envelope in the SOAP 1.2 namespace.
                /// </summary>
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    /// <summary>
                    /// Left null when the Body holds any other element, such as a SOAP fault,
                    /// because XmlSerializer skips unknown elements rather than rejecting them.
                    /// </summary>
                    private GetPeopleCountResultResponse getPeopleCountResultResponseField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public GetPeopleCountResultResponse GetPeopleCountResultResponse
                    {
                        get
                        {
                            return this.getPeopleCountResultResponseField;
                        }
                        set
                        {
                            this.getPeopleCountResultResponseField = value;
                        }
                    }
                }

                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                public class GetPeopleCountResultResponse
                {
                    /// <summary>
                    /// RuleType and SearchState are passed through as text. Nothing in this file
                    /// interprets SearchState, so deciding when to stop issuing continue requests
                    /// falls to the caller.
                    /// </summary>
                    private string ruleTypeField;

                    private string searchStateField;

                    private Result[] resultListField;

                    public string RuleType
                    {
                        get
                        {
                            return this.ruleTypeField;
                        }
                        set
                        {
                            this.ruleTypeField = value;
                        }
                    }

                    public string SearchState
                    {
                        get
                        {
                            return this.searchStateField;
                        }
                        set
                        {
                            this.searchStateField = value;
                        }
                    }

                    /// <summary>
                    /// Wrapped list: a &lt;ResultList&gt; element in the AI service namespace whose
                    /// &lt;Result&gt; children must be in the ONVIF schema namespace, as
                    /// XmlArrayItem sets. Result elements in any other namespace are skipped,
                    /// giving an array without them, and a missing &lt;ResultList&gt; leaves the
                    /// property null.
                    /// </summary>
                    [XmlArrayItem("Result", Namespace = "http://www.onvif.org/ver10/schema", IsNullable = false)]
                    public Result[] ResultList
                    {
                        get
                        {
                            return this.resultListField;
                        }
                        set
                        {
                            this.resultListField = value;
                        }
                    }
                }

                /// <summary>
                /// One entry of counts; all three values are attributes on &lt;Result&gt;, not
                /// child elements.
                /// </summary>
                [XmlRoot(Namespace = "http://www.onvif.org/ver10/schema", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.onvif.org/ver10/schema")]
                public class Result
                {
                    /// <summary>
                    /// An absent DateTime attribute leaves DateTime.MinValue, and absent subtotals
                    /// leave 0. Text that is not a valid xs:dateTime or int makes deserialization
                    /// fail, so DeserializeXml returns null for the whole reply.
                    /// </summary>
                    private DateTime dateTimeField;

                    private int insideSubtotalField;

                    private int outsideSubtotalField;
                    /// <summary>
                    /// The attribute name is exactly DateTime, and XmlSerializer reads and writes
                    /// it in xs:dateTime form, not the local culture's date format.
                    /// </summary>
                    [XmlAttribute]
                    public DateTime DateTime
                    {
                        get
                        {
                            return this.dateTimeField;
                        }
                        set
                        {
                            this.dateTimeField = value;
                        }
                    }

                    /// <summary>
                    /// InsideSubtotal and OutsideSubtotal are separate counts per Result; nothing
                    /// here sums them or relates them to each other.
                    /// </summary>
                    [XmlAttribute]
                    public int InsideSubtotal
                    {
                        get
                        {
                            return this.insideSubtotalField;
                        }
                        set
                        {
                            this.insideSubtotalField = value;
                        }
                    }

                    [XmlAttribute]
                    public int OutsideSubtotal
                    {
                        get
                        {
                            return this.outsideSubtotalField;
                        }
                        set
                        {
                            this.outsideSubtotalField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region GetHeatMapSendMsg
        /// <summary>
        /// Text values for the heat-map search. ExportTypeNumberOfPeople contains spaces, so
        /// compare it as the exact string "Number Of People".
        /// </summary>
        public class GetHeatMapSendMsg
        {
            public static readonly string ExportTypeNumberOfPeople = "Number Of People";
            public static readonly string ExportTypeTime = "Time";


            /// <summary>
            /// HeatMapType on SearchHeatMap is a plain string, so nothing restricts it to these two
            /// values.
            /// </summary>
            public static readonly string HeatMapType_HumanStatistics = "HumanStatistics";
            public static readonly string HeatMapType_AverageStayTime = "AverageStayTime";

            #region Start search command
            /// <summary>
            /// Heat-map start request, built like the people-count start: a SOAP 1.2 Envelope, then
            /// Body, then SearchHeatMap in the AI service namespace.
            /// </summary>
            public class GetHeatMapStart
            {
                #region Command

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private SearchHeatMap searchHeatMapField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public SearchHeatMap SearchHeatMap
                    {
                        get
                        {
                            return this.searchHeatMapField;
                        }
                        set
                        {
                            this.searchHeatMapField = value;
                        }
                    }
                }

                /// <summary>
                /// Search parameters. StartTime and EndTime are unchecked strings, as in
                /// SearchPeopleCount. channel and PlanID are bytes (0 to 255) and are always
                /// written, 0 included.
                /// </summary>
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                public class SearchHeatMap
                {

                    private string startTimeField;

                    private string endTimeField;

                    private string heatMapTypeField;

                    private byte channelField;

                    private byte planIDField;

                    public string StartTime
                    {
                        get
                        {
                            return this.startTimeField;
                        }
                        set
                        {
                            this.startTimeField = value;
                        }
                    }

                    public string EndTime
                    {
                        get
                        {
                            return this.endTimeField;
                        }
                        set
                        {
                            this.endTimeField = value;
                        }
                    }

                    public string HeatMapType
                    {
                        get
                        {
                            return this.heatMapTypeField;
                        }
                        set
                        {
                            this.heatMapTypeField = value;
                        }
                    }

                    public byte channel
                    {
                        get
                        {
                            return this.channelField;
                        }
                        set
                        {
                            this.channelField = value;
                        }
                    }

                    public byte PlanID
                    {
                        get
                        {
                            return this.planIDField;
                        }
                        set
                        {
                            this.planIDField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion        
            #region Continue search command
            /// <summary>
            /// Heat-map continue request. Its Body carries GetHeatMapResult, which holds the
            /// SearchToken, in the same layout as GetPeopleCountContinue.
            /// </summary>
            public class GetHeatMapCoutinue
            {
                #region Command
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private GetHeatMapResult getHeatMapResultField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public GetHeatMapResult GetHeatMapResult
                    {
                        get
                        {
                            return this.getHeatMapResultField;
                        }
                        set
                        {
                            this.getHeatMapResultField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                public class GetHeatMapResult
                {

                    /// <summary>
                    /// Same int token type as SearchHeatMapResponse.SearchToken; 0 is written when
                    /// it is never set.
                    /// </summary>
                    private int searchTokenField;

                    public int SearchToken
                    {
                        get
                        {
                            return this.searchTokenField;
                        }
                        set
                        {
                            this.searchTokenField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region Response
        /// <summary>
        /// Heat-map reply types: RecvTokenMsg for the token reply and RecvContent for the data
        /// reply. Each contains its own Envelope type, so the same simple name maps to different
        /// XML depending on the containing class.
        /// </summary>
        public class GetHeatMapRecvMsg
        {
            #region Return search token
            /// <summary>
            /// Its Body holds SearchHeatMapResponse. The layout matches the people-count token
            /// reply, but the element name differs, so the two Envelope types are not
            /// interchangeable.
            /// </summary>
            public class RecvTokenMsg
            {
                #region Response
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private SearchHeatMapResponse searchHeatMapResponseField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public SearchHeatMapResponse SearchHeatMapResponse
                    {
                        get
                        {
                            return this.searchHeatMapResponseField;
                        }
                        set
                        {
                            this.searchHeatMapResponseField = value;
                        }
                    }
                }

                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                public class SearchHeatMapResponse
                {

                    /// <summary>
                    /// As with the people-count token, an absent element reads as 0.
                    /// </summary>
                    private int searchTokenField;

                    public int SearchToken
                    {
                        get
                        {
                            return this.searchTokenField;
                        }
                        set
                        {
                            this.searchTokenField = value;
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region Response
            /// <summary>
            /// Data reply: the Body holds GetHeatMapResultResponse, with the heat-map description
            /// and its payload as base64 text.
            /// </summary>
            public class RecvContent
            {
                #region Response

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                [XmlRoot(Namespace = "http://www.w3.org/2003/05/soap-envelope", IsNullable = false)]
                public class Envelope
                {

                    private EnvelopeBody bodyField;

                    public EnvelopeBody Body
                    {
                        get
                        {
                            return this.bodyField;
                        }
                        set
                        {
                            this.bodyField = value;
                        }
                    }
                }

                [XmlType(AnonymousType = true, Namespace = "http://www.w3.org/2003/05/soap-envelope")]
                public class EnvelopeBody
                {

                    private GetHeatMapResultResponse getHeatMapResultResponseField;

                    [XmlElement(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                    public GetHeatMapResultResponse GetHeatMapResultResponse
                    {
                        get
                        {
                            return this.getHeatMapResultResponseField;
                        }
                        set
                        {
                            this.getHeatMapResultResponseField = value;
                        }
                    }
                }

                /// <summary>
                /// Apart from BinaryDataBase64, every element here is in the AI service namespace
                /// taken from the XmlType.
                /// </summary>
                [XmlType(AnonymousType = true, Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl")]
                [XmlRoot(Namespace = "http://www.onvifAI.com/onvif/AI/ver10/wsdl", IsNullable = false)]
                public class GetHeatMapResultResponse
                {

                    private string heatMapTypeField;

                    private string searchStateField;

                    /// <summary>
                    /// BinaryDataLen, Width and Height are ints read as given, and an absent one
                    /// reads as 0. Nothing in this file checks them against each other or against
                    /// the decoded size of BinaryDataBase64.
                    /// </summary>
                    private int binaryDataLenField;

                    /// <summary>
                    /// The payload stays as base64 text; turning it into bytes is left to the
                    /// caller.
                    /// </summary>
                    private string binaryDataBase64Field;

                    private int widthField;

                    private int heightField;

                    public string HeatMapType
                    {
                        get
                        {
                            return this.heatMapTypeField;
                        }
                        set
                        {
                            this.heatMapTypeField = value;
                        }
                    }

                    public string SearchState
                    {
                        get
                        {
                            return this.searchStateField;
                        }
                        set
                        {
                            this.searchStateField = value;
                        }
                    }

                    public int BinaryDataLen
                    {
                        get
                        {
                            return this.binaryDataLenField;
                        }
                        set
                        {
                            this.binaryDataLenField = value;
                        }
                    }

                    public int Width
                    {
                        get
                        {
                            return this.widthField;
                        }
                        set
                        {
                            this.widthField = value;
                        }
                    }

                    public int Height
                    {
                        get
                        {
                            return this.heightField;
                        }
                        set
                        {
                            this.heightField = value;
                        }
                    }
                    /// <summary>
                    /// Explicit ONVIF schema namespace: the BinaryDataBase64 element must carry
                    /// that namespace. One in the AI service namespace would be skipped, leaving
                    /// the property null.
                    /// </summary>
                    [XmlElement(Namespace = "http://www.onvif.org/ver10/schema")]
                    public string BinaryDataBase64
                    {
                        get
                        {
                            return this.binaryDataBase64Field;
                        }
                        set
                        {
                            this.binaryDataBase64Field = value;
                        }
                    }
                } 
                #endregion
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Serializes with an XmlSerializer built for xmlObject's runtime type, so passing an
        /// Envelope instance yields a document rooted at that Envelope's element and namespace. The
        /// text comes from a StringWriter, whose encoding is UTF-16, so the XML declaration names
        /// utf-16 whatever encoding is later used to send the string. Any exception yields
        /// string.Empty, including the NullReferenceException from a null xmlObject or a type
        /// XmlSerializer cannot handle, so an empty result is the only failure signal.
        /// </summary>
        public static string SerializeXml(object xmlObject)
        {
            try
            {
                using (StringWriter textWriter = new StringWriter())
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(xmlObject.GetType());
                    xmlSerializer.Serialize(textWriter, xmlObject);
                    // Returns the whole document, including the XML declaration and the xsi/xsd
                    // namespace declarations XmlSerializer adds to the root by default.
                    return textWriter.ToString();
                }
            }
            catch (Exception)
            {
                // string.Empty replaces the exception, and the exception details are discarded.
                return string.Empty;
            }
        }
        /// <summary>
        /// Parses xmlstr into an instance of type, which the caller must cast back to the expected
        /// class. Any failure returns null: a null type or xmlstr, an empty or malformed string, or
        /// a root element whose name or namespace does not match type. Unrecognised elements and
        /// attributes are skipped, so a well-formed but unexpected reply can still return an object
        /// with members left null or 0.
        /// </summary>
        public static object DeserializeXml(string xmlstr, Type type)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                StringReader sr = new StringReader(xmlstr);
                // DtdProcessing.Prohibit makes the reader throw on any DOCTYPE, which the catch
                // turns into null. A null XmlResolver stops the reader from fetching external
                // resources.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    // XmlSerializer reports parse and mapping errors as an
                    // InvalidOperationException wrapping the reader's exception; the catch below
                    // absorbs those along with everything else.
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                // Null is the single failure value, so a caller cannot tell a malformed document
                // from a root mismatch. A direct cast of null to a class type still succeeds and
                // gives null, so check the result before using its members.
                return null;
            }

        }
    }
}
