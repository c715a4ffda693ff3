/*
 * Exercises two SOAP services: a location page read through a code filter, and an event management
 * codeunit checked for registrations, contingent counts, translations and ticket checks. Service
 * builds a fresh codeunit proxy and applies security for its path before any call. ContingentInfo
 * gathers the four ref outputs of GetContingentInfo into one array, ordered min, max, booked,
 * remaining, so each test compares them in a single assertion. The registration test relies on its
 * call order: book, cancel, then check that the places are freed.
 */
using System;
using System.Web.Services.Protocols;
using Ticket_Control.EventLocation;
using Xunit;

namespace Ticket_Control.Tests
{
    public class WebEventTests : StandIn
    {
        static WebEventMgt.WebEventMgt Service()
        {
            WebEventMgt.WebEventMgt service = new WebEventMgt.WebEventMgt();
            Util.SetSecurity(service, "Codeunit/WebEventMgt");
            return service;
        }

        static int[] ContingentInfo(WebEventMgt.WebEventMgt service, string entryNo)
        {
            // Seeded to -1 so that a value the service leaves unset shows up as -1 rather than as
            // a plausible count.
            int min = -1, max = -1, booked = -1, remaining = -1;
            service.GetContingentInfo(entryNo, ref min, ref max, ref booked, ref remaining);
            return new[] { min, max, booked, remaining };
        }

        [Fact]
        public void ReadMultipleReturnsTheLocationsOfTheFilter()
        {
            WebEventLocation_Service service = new WebEventLocation_Service();
            Util.SetSecurity(service, "Page/WebEventLocation");
            WebEventLocation_Filter filter = new WebEventLocation_Filter();
            filter.Field = WebEventLocation_Fields.Code;
            filter.Criteria = "HALL";
            WebEventLocation location = Assert.Single(service.ReadMultiple(new[] { filter }, null, 0));
            Assert.Equal("HALL", location.Code);
            Assert.Equal("Concert Hall", location.Name);
        }

        [Fact]
        public void RegistrationBooksPlacesAndCancelFreesThem()
        {
            WebEventMgt.WebEventMgt service = Service();
            string registrationNo = service.CreateRegistration("10000", "Ann Smith", "ADULT", "30", 3, "5550100", "ann@example.com");
            // Booking 3 places against a maximum of 20 leaves 20 - 3 = 17 remaining.
            Assert.Equal(new[] { 5, 20, 3, 17 }, ContingentInfo(service, "10000"));

            Assert.True(service.CancelRegistration(registrationNo));
            // A second cancel of the same number returns false and leaves the counts unchanged, so
            // booked goes back to 0 only once.
            Assert.False(service.CancelRegistration(registrationNo));
            Assert.Equal(new[] { 5, 20, 0, 20 }, ContingentInfo(service, "10000"));

            // Five places on entry 10001 is expected to fail; the asynchronous test reads a
            // maximum of 4 for that entry.
            Assert.Throws<SoapException>(() => service.CreateRegistration("10001", "Bo", "ADULT", "40", 5, "", ""));
            Assert.Throws<SoapException>(() => ContingentInfo(service, "99999"));
        }

        [Fact]
        public void TranslatedTextOrTheTextItself()
        {
            Assert.Equal("Velkommen", Service().GetTranslatedText("Welcome", "DAN"));
            // There is no FRA translation, so the input text comes back unchanged.
            Assert.Equal("Welcome", Service().GetTranslatedText("Welcome", "FRA"));
        }

        [Fact]
        public void BeginEndPairsReadTheirOwnResults()
        {
            WebEventMgt.WebEventMgt service = Service();
            service.CreateRegistration("10001", "Bo", "ADULT", "40", 1, "", "");
            int min, max, booked, remaining;
            // The Begin call passes zeros for the ref inputs, and the results arrive only through
            // End's out parameters.
            service.EndGetContingentInfo(service.BeginGetContingentInfo("10001", 0, 0, 0, 0, null, null), out min, out max, out booked, out remaining);
            Assert.Equal(new[] { 0, 4, 1, 3 }, new[] { min, max, booked, remaining });

            string messageText, messageText2;
            Assert.True(service.EndCheckTicket(service.BeginCheckTicket("2001", "HALL", "", "", "", null, null), out messageText, out messageText2));
            Assert.Equal("Ticket 2001 is valid", messageText);
            Assert.Equal("Welcome to Concert Hall", messageText2);
        }
    }
}
