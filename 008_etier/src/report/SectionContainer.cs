using System.Collections;

namespace etier.report
{
	/// <summary>
	/// A section made of other sections (LayeredSections lays them over each other).
	/// </summary>
	public abstract class SectionContainer : ReportSection
	{
		protected ArrayList sections = new ArrayList();

		public void AddSection(ReportSection section)
		{
			sections.Add(section);
		}

		public void ClearSections()
		{
			sections.Clear();
		}

		public int SectionCount
		{
			get { return sections.Count; }
		}
	}
}
