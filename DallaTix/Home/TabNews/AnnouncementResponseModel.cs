/*
 * Describes the shape of the announcements response: a list of items, each adding a deadline, an
 * optional duration window and an exhaustion flag to the shared InfoModel fields.
 */
using System.Collections.Generic;

namespace DallaTix.Home.TabNews
{
    public class AnnouncementResponseModel
    {
		public List<AnnouncementModel> items { get; set; }

		public class AnnouncementModel : InfoModel
		{
			public string data_scadenza { get; set; }

			public DurationModel durata_bando { get; set; }

			public bool bando_ad_esaurimento { get; set; }
		}

		public class DurationModel
		{
			public bool attiva_durata_bando { get; set; }

			public string durataBandoStart { get; set; }

			public string durataBandoEnd { get; set; }

		}
	}
}
