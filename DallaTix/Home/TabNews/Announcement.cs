/*
 * Turns announcement response records into Announcement news items and builds the date text shown
 * in their detail view. GetAnnouncements passes each record to the constructor, which hands it to
 * the Info base as InfoType.ANNOUNCEMENTS and copies the duration, deadline and exhaustion flag
 * that DetailDate later reads.
 */
using DallaTix.Languages;
using System;
using System.Collections.Generic;

namespace DallaTix.Home.TabNews
{
    public class Announcement : Info
    {

		//INFO SPECIFICHE BANDI
		public AnnouncementDuration Duration { get; set; }

		public string DeadlineDate { get; set; }

		public bool ToExhaustion { get; set; }


		public Announcement(AnnouncementResponseModel.AnnouncementModel model) : base(model, InfoType.ANNOUNCEMENTS)
		{
			Categories = new List<int>();

			// Duration is always created, even when durata_bando is null; in that case
			// ActiveDuration stays false and both dates stay null.
			Duration = new AnnouncementDuration(model.durata_bando);
			DeadlineDate = model.data_scadenza;
			ToExhaustion = model.bando_ad_esaurimento;
		}
		
		public static List<Announcement> GetAnnouncements(List<AnnouncementResponseModel.AnnouncementModel> models)
		{
			List<Announcement> announcements = new List<Announcement>();
			// Produces one Announcement per model, in the same order; an empty list gives an empty
			// result.
			foreach (var item in models)
			{
				announcements.Add(new Announcement(item));
			}
			return announcements;
		}

		public string DetailDate
		{
			get
			{
				// The checks run in priority order. An exhaustion announcement shows only its
				// start date, even when it also has an end or a deadline. Otherwise an active
				// duration shows start and end, then the deadline, and finally the inherited Date
				// formatted as day/month/year.
				if (ToExhaustion)
				{
					return string.Format(Lang.AnnouncementDetailDateFromToExhaustion, Duration.StartDate);
				}
				else if (Duration != null && Duration.ActiveDuration)
				{
					return string.Format(Lang.AnnouncementDetailDateFromTo, Duration.StartDate, Duration.EndDate);
				}
				else if (!string.IsNullOrEmpty(DeadlineDate))
				{
					return string.Format(Lang.AnnouncementDetailDateTo, DeadlineDate);
				}
				else
				{
					return Date.ToString("dd/MM/yyyy");
				}
			}
		}

	}

	public class AnnouncementDuration
	{
		public bool ActiveDuration { get; set; }

		public string StartDate { get; set; }

		public string EndDate { get; set; }

		
		public AnnouncementDuration(AnnouncementResponseModel.DurationModel model)
		{
			if (model == null)
				return;
			ActiveDuration = model.attiva_durata_bando;
			StartDate = model.durataBandoStart;
			EndDate = model.durataBandoEnd;
		}
	}
}
