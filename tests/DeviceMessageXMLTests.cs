/*
 * Exercises the static SerializeXml and DeserializeXml helpers against the camera's SOAP 1.2 AI
 * messages and its metadata stream. Requests are built as nested Envelope/Body objects,
 * serialized, then re-parsed with LINQ to XML so each field's element text can be checked. Replies
 * are handwritten XML, wrapped by Reply and deserialized into the matching receive types. The
 * people-count and heat-map tests follow the same exchange: a start request, then a reply carrying
 * a search token, then a continue request that echoes the token before the result page is read.
 * The last two tests pin the timestamp format and the null or empty results on bad input.
 */
using System;
using System.Xml.Linq;
using Xunit;
using Metadata = SyneLin.DeviceMessageXML.PeopleCountMetadata;
using PeopleSend = SyneLin.DeviceMessageXML.GetPeopleCountSendMsg;
using PeopleRecv = SyneLin.DeviceMessageXML.GetPeopleCountRecvMsg;
using HeatSend = SyneLin.DeviceMessageXML.GetHeatMapSendMsg;
using HeatRecv = SyneLin.DeviceMessageXML.GetHeatMapRecvMsg;
using static SyneLin.DeviceMessageXML;

namespace SyneLin.Tests
{
    public class DeviceMessageXMLTests
    {
        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Ai = "http://www.onvifAI.com/onvif/AI/ver10/wsdl";
        /// <summary>
        /// Tt stays a plain string because it is only spliced into XML text, while Soap and Ai are
        /// also used to build XName lookups.
        /// </summary>
        const string Tt = "http://www.onvif.org/ver10/schema";

        /// <summary>
        /// Serializes a request and returns the AI element inside its SOAP 1.2 Body.
        /// </summary>
        static XElement RequestBody(object envelope, string name)
        {
            // Each Element call returns null when the name is missing. A wrong namespace or
            // element name therefore surfaces as a NullReferenceException here or in the caller's
            // next Element lookup, not as an assertion message.
            return XDocument.Parse(SerializeXml(envelope)).Element(Soap + "Envelope").Element(Soap + "Body").Element(Ai + name);
        }

        /// <summary>
        /// Wraps a reply's body element in a SOAP 1.2 envelope, as the camera sends it.
        /// </summary>
        static string Reply(string body)
        {
            // Concatenating an XNamespace writes its namespace URI. Declaring all three prefixes
            // on the envelope lets the body strings use ai: and tt: without declaring them again.
            return "<s:Envelope xmlns:s=\"" + Soap + "\" xmlns:ai=\"" + Ai + "\" xmlns:tt=\"" + Tt + "\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        [Fact]
        public void ReadsMetadataFrame()
        {
            // The two objects cover both shape kinds, a three-point polygon and a two-point line
            // with a direction, so the test can also check that the absent shape stays null on
            // each.
            string xml = "<tt:MetadataStream xmlns:tt=\"" + Tt + "\"><tt:VideoAnalytics><tt:Frame>"
                + "<tt:Transformation><tt:Translate x=\"-1.0\" y=\"-1.0\"/><tt:Scale x=\"0.003125\" y=\"0.0041667\"/></tt:Transformation>"
                + "<tt:Object ObjectId=\"1043\" Type=\"ManNumDetection\"><tt:Appearance><tt:Shape><tt:Polygon>"
                + "<tt:Point x=\"10\" y=\"20\"/><tt:Point x=\"300\" y=\"20\"/><tt:Point x=\"300\" y=\"200\"/></tt:Polygon></tt:Shape>"
                + "<tt:Class><tt:ClassCandidate><tt:Type>Human</tt:Type></tt:ClassCandidate></tt:Class></tt:Appearance></tt:Object>"
                + "<tt:Object ObjectId=\"7\" Type=\"NumberStat\"><tt:Appearance><tt:Shape><tt:Line><tt:Point x=\"0\" y=\"120\"/><tt:Point x=\"320\" y=\"120\"/></tt:Line>"
                + "<tt:Direction>LeftToRight</tt:Direction></tt:Shape></tt:Appearance></tt:Object>"
                + "</tt:Frame></tt:VideoAnalytics></tt:MetadataStream>";

            // DeserializeXml takes the target type and returns object, so the result is cast
            // before walking down to the frame.
            var frame = ((Metadata.MetadataStream)DeserializeXml(xml, typeof(Metadata.MetadataStream))).VideoAnalytics.Frame;

            Assert.Equal(-1.0m, frame.Transformation.Translate.x);
            Assert.Equal(0.003125m, frame.Transformation.Scale.x);
            Assert.Equal(2, frame.Object.Length);
            var area = frame.Object[0];
            Assert.Equal(1043, area.ObjectId);
            // The Type attribute strings ManNumDetection and NumberStat are expected to equal the
            // regional and line rule constants respectively.
            Assert.Equal(Metadata.RuleTypeRegional, area.Type);
            Assert.Equal(3, area.Appearance.Shape.Polygon.Length);
            Assert.Equal(300m, area.Appearance.Shape.Polygon[2].x);
            Assert.Equal(200m, area.Appearance.Shape.Polygon[2].y);
            Assert.Null(area.Appearance.Shape.Line);
            Assert.Equal("Human", area.Appearance.Class.ClassCandidate.Type);
            var line = frame.Object[1];
            Assert.Equal(Metadata.RuleTypeLine, line.Type);
            Assert.Null(line.Appearance.Shape.Polygon);
            Assert.Equal(320m, line.Appearance.Shape.Line[1].x);
            // LeftToRight in the XML is expected to match the constant named
            // allowLineDirection_ClockWise.
            Assert.Equal(Metadata.allowLineDirection_ClockWise, line.Appearance.Shape.Direction);
        }

        [Fact]
        public void PeopleCountSearch()
        {
            var start = new PeopleSend.GetPeopleCountStart.Envelope
            {
                Body = new PeopleSend.GetPeopleCountStart.EnvelopeBody
                {
                    SearchPeopleCount = new PeopleSend.GetPeopleCountStart.SearchPeopleCount
                    {
                        StartTime = PeopleSend.GetDateTimeString(new DateTime(2026, 11, 30, 0, 0, 0)),
                        EndTime = PeopleSend.GetDateTimeString(new DateTime(2026, 11, 30, 23, 59, 59)),
                        ReportType = PeopleSend.ReportTypeDay,
                        RuleType = PeopleSend.RuleTypeLine,
                        channel = 1
                    }
                }
            };
            var search = RequestBody(start, "SearchPeopleCount");
            // GetDateTimeString writes the 23:59:59 end time as given, with a trailing Z and no
            // offset change.
            Assert.Equal("2026-11-30T23:59:59Z", (string)search.Element(Ai + "EndTime"));
            // The constant named ReportTypeDay is expected to serialize as the text Hour.
            Assert.Equal("Hour", (string)search.Element(Ai + "ReportType"));
            Assert.Equal("NumberStat", (string)search.Element(Ai + "RuleType"));
            Assert.Equal("1", (string)search.Element(Ai + "channel"));

            // The token from the start reply is copied unchanged into the continue request. If it
            // were lost or altered, the SearchToken text checked below would differ from 42.
            var token = (PeopleRecv.RecvTokenMsg.Envelope)DeserializeXml(
                Reply("<ai:SearchPeopleCountResponse><ai:SearchToken>42</ai:SearchToken></ai:SearchPeopleCountResponse>"),
                typeof(PeopleRecv.RecvTokenMsg.Envelope));
            var next = new PeopleSend.GetPeopleCountContinue.Envelope
            {
                Body = new PeopleSend.GetPeopleCountContinue.EnvelopeBody
                {
                    GetPeopleCountResult = new PeopleSend.GetPeopleCountContinue.GetPeopleCountResult { SearchToken = token.Body.SearchPeopleCountResponse.SearchToken }
                }
            };
            Assert.Equal("42", (string)RequestBody(next, "GetPeopleCountResult").Element(Ai + "SearchToken"));

            var page = (PeopleRecv.RecvPeopleListMsg.Envelope)DeserializeXml(Reply(
                "<ai:GetPeopleCountResultResponse><ai:RuleType>NumberStat</ai:RuleType><ai:SearchState>Completed</ai:SearchState><ai:ResultList>"
                + "<tt:Result DateTime=\"2026-11-01T00:00:00Z\" InsideSubtotal=\"1204\" OutsideSubtotal=\"1187\"/>"
                + "<tt:Result DateTime=\"2026-11-02T00:00:00Z\" InsideSubtotal=\"3\" OutsideSubtotal=\"0\"/>"
                + "</ai:ResultList></ai:GetPeopleCountResultResponse>"), typeof(PeopleRecv.RecvPeopleListMsg.Envelope));
            var response = page.Body.GetPeopleCountResultResponse;
            Assert.Equal("Completed", response.SearchState);
            Assert.Equal(2, response.ResultList.Length);
            // ToUniversalTime normalizes the parsed Z timestamp, so the comparison with midnight
            // on 1 November holds in any machine time zone.
            Assert.Equal(new DateTime(2026, 11, 1), response.ResultList[0].DateTime.ToUniversalTime());
            Assert.Equal(1204, response.ResultList[0].InsideSubtotal);
            Assert.Equal(1187, response.ResultList[0].OutsideSubtotal);
            Assert.Equal(3, response.ResultList[1].InsideSubtotal);
        }

        [Fact]
        public void HeatMapSearch()
        {
            var start = new HeatSend.GetHeatMapStart.Envelope
            {
                Body = new HeatSend.GetHeatMapStart.EnvelopeBody
                {
                    SearchHeatMap = new HeatSend.GetHeatMapStart.SearchHeatMap
                    {
                        StartTime = PeopleSend.GetDateTimeString(new DateTime(2026, 11, 30)),
                        EndTime = PeopleSend.GetDateTimeString(new DateTime(2026, 12, 1)),
                        HeatMapType = HeatSend.HeatMapType_AverageStayTime,
                        channel = 1,
                        PlanID = 3
                    }
                }
            };
            var search = RequestBody(start, "SearchHeatMap");
            Assert.Equal("AverageStayTime", (string)search.Element(Ai + "HeatMapType"));
            Assert.Equal("3", (string)search.Element(Ai + "PlanID"));

            var token = (HeatRecv.RecvTokenMsg.Envelope)DeserializeXml(
                Reply("<ai:SearchHeatMapResponse><ai:SearchToken>9</ai:SearchToken></ai:SearchHeatMapResponse>"),
                typeof(HeatRecv.RecvTokenMsg.Envelope));
            var next = new HeatSend.GetHeatMapCoutinue.Envelope
            {
                Body = new HeatSend.GetHeatMapCoutinue.EnvelopeBody
                {
                    GetHeatMapResult = new HeatSend.GetHeatMapCoutinue.GetHeatMapResult { SearchToken = token.Body.SearchHeatMapResponse.SearchToken }
                }
            };
            Assert.Equal("9", (string)RequestBody(next, "GetHeatMapResult").Element(Ai + "SearchToken"));

            // BinaryDataBase64 sits in the tt namespace while its siblings are in ai, so the
            // receive type must map that one element to the schema namespace for the string to be
            // filled.
            var content = (HeatRecv.RecvContent.Envelope)DeserializeXml(Reply(
                "<ai:GetHeatMapResultResponse><ai:HeatMapType>AverageStayTime</ai:HeatMapType><ai:SearchState>Completed</ai:SearchState>"
                + "<ai:BinaryDataLen>8</ai:BinaryDataLen><tt:BinaryDataBase64>AAECAwQFBgc=</tt:BinaryDataBase64>"
                + "<ai:Width>4</ai:Width><ai:Height>2</ai:Height></ai:GetHeatMapResultResponse>"), typeof(HeatRecv.RecvContent.Envelope));
            var map = content.Body.GetHeatMapResultResponse;
            Assert.Equal("Completed", map.SearchState);
            byte[] data = Convert.FromBase64String(map.BinaryDataBase64);
            // The decoded payload length must equal Width × Height, here 4 × 2 = 8. That also
            // matches BinaryDataLen, giving one byte per cell.
            Assert.Equal(map.Width * map.Height, data.Length);
            Assert.Equal(7, data[7]);
        }

        [Fact]
        public void DateTimeStringPadsAndDropsFractions()
        {
            // Rounding 870 ms would push the seconds to 10, so the expected 09 shows fractions are
            // truncated. The month, day, hour and minute gain leading zeros, and hour 7 stays 7,
            // so no zone shift is applied.
            Assert.Equal("2024-03-05T07:04:09Z", PeopleSend.GetDateTimeString(new DateTime(2024, 3, 5, 7, 4, 9, 870)));
        }

        [Fact]
        public void FailuresGiveEmptyOrNull()
        {
            var envelope = typeof(PeopleRecv.RecvPeopleListMsg.Envelope);
            // Each malformed input yields null instead of throwing: a root in another namespace,
            // an unclosed root element, and a document with a DOCTYPE declaration.
            Assert.Null(DeserializeXml("<Envelope xmlns=\"urn:other\"/>", envelope));
            Assert.Null(DeserializeXml("<Envelope xmlns=\"" + Soap + "\">", envelope));
            Assert.Null(DeserializeXml("<!DOCTYPE Envelope><Envelope xmlns=\"" + Soap + "\"/>", envelope));
            // Serializing null gives an empty string rather than null.
            Assert.Equal(string.Empty, SerializeXml(null));

            var page = (PeopleRecv.RecvPeopleListMsg.Envelope)DeserializeXml(
                Reply("<ai:GetPeopleCountResultResponse><ai:SearchState>Completed</ai:SearchState></ai:GetPeopleCountResultResponse>"), envelope);
            // A reply without ResultList leaves the array null, not empty, so callers must check
            // for null before reading Length.
            Assert.Null(page.Body.GetPeopleCountResultResponse.ResultList);
        }
    }
}
