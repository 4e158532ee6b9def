using System;
using System.IO;
using Send = SyneLin.DeviceMessageXML.GetPeopleCountSendMsg;
using Recv = SyneLin.DeviceMessageXML.GetPeopleCountRecvMsg;

namespace SyneLin
{
    /// <summary>
    /// Prints today's people-count start request, then reads the camera's token reply and result
    /// page from the files named on the command line, as a caller would after sending the requests.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            var start = new Send.GetPeopleCountStart.Envelope
            {
                Body = new Send.GetPeopleCountStart.EnvelopeBody
                {
                    SearchPeopleCount = new Send.GetPeopleCountStart.SearchPeopleCount
                    {
                        StartTime = Send.GetDateTimeString(DateTime.Today),
                        EndTime = Send.GetDateTimeString(DateTime.Today.AddDays(1).AddSeconds(-1)),
                        ReportType = Send.ReportTypeDay,
                        RuleType = Send.RuleTypeLine,
                        channel = 1
                    }
                }
            };
            Console.WriteLine(DeviceMessageXML.SerializeXml(start));

            var token = DeviceMessageXML.DeserializeXml(File.ReadAllText(args[0]), typeof(Recv.RecvTokenMsg.Envelope)) as Recv.RecvTokenMsg.Envelope;
            if (token == null)
            {
                Console.Error.WriteLine(args[0] + " could not be read");
                return 1;
            }
            var next = new Send.GetPeopleCountContinue.Envelope
            {
                Body = new Send.GetPeopleCountContinue.EnvelopeBody
                {
                    GetPeopleCountResult = new Send.GetPeopleCountContinue.GetPeopleCountResult { SearchToken = token.Body.SearchPeopleCountResponse.SearchToken }
                }
            };
            Console.WriteLine(DeviceMessageXML.SerializeXml(next));

            var page = DeviceMessageXML.DeserializeXml(File.ReadAllText(args[1]), typeof(Recv.RecvPeopleListMsg.Envelope)) as Recv.RecvPeopleListMsg.Envelope;
            if (page == null)
            {
                Console.Error.WriteLine(args[1] + " could not be read");
                return 1;
            }
            var response = page.Body.GetPeopleCountResultResponse;
            Console.WriteLine("SearchState: " + response.SearchState);
            foreach (var result in response.ResultList ?? new Recv.RecvPeopleListMsg.Result[0])
            {
                Console.WriteLine(Send.GetDateTimeString(result.DateTime.ToUniversalTime()) + " inside " + result.InsideSubtotal + " outside " + result.OutsideSubtotal);
            }
            return 0;
        }
    }
}
