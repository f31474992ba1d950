using System;
using NUnit.Framework;

namespace DrameMex.Tests
{
	/// <summary>
	/// Test class for TemplateNextActions.
	/// </summary>
	[TestFixture]
	public class TemplateNextActionsTest
	{
	
		[Test]
		public void GetAllTest()
		{
			TemplateNextActionsCollection c = GetAll();
		}
				
		[Test]
		public void FetchTest()
		{
			TemplateNextActions b = Fetch();
		}

		[Test]
		public void ParentAccessTest()
		{
			TemplateNextActions b = Fetch();
			if (b != null && b.TemplateActions != null)
			{
				// The parent is matched through the child's Action, not Nextaction.
				Assert.AreEqual(b.TemplateActions.Actioncode, b.Action);
				Assert.IsNotNull(b.TemplateActions);
			}
		}

		private TemplateNextActionsCollection GetAll()
		{
			TemplateNextActionsFactory factory = new TemplateNextActionsFactory();
			Assert.IsNotNull(factory);

			TemplateNextActionsCollection c = factory.GetAll(/* criteria = */ null, /* sortExpression = */ null, 
				/* sortDirection = */ null, /* startIndex = */ 0, /* pageSize = */ 100);
			Assert.IsNotNull(c);
			return c;
		}

		/// <summary>
		/// Many tests will want to try getting a sample object.. this function
		/// just returns the first in the list.
		/// </summary>
		private TemplateNextActions Fetch()
		{
			TemplateNextActionsCollection c = GetAll();
			// An empty table gives null, and ParentAccessTest then asserts nothing.
			if (c.Count < 1) return null;
			
			string _action = c[0].Action;
			Assert.IsNotNull(_action, "Primary key _action is null");

			string _nextaction = c[0].Nextaction;
			Assert.IsNotNull(_nextaction, "Primary key _nextaction is null");

			TemplateNextActionsFactory factory = new TemplateNextActionsFactory();
			Assert.IsNotNull(factory);

			// The key order is action, then nextaction; swapping them looks up a different pair.
			TemplateNextActions b = factory.Fetch(_action, _nextaction);
			Assert.IsNotNull(b);
			return b;
		}
	}
}
