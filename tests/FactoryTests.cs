/*
 * Tests the shape factory: Add takes a Type and reports whether it was accepted, while Contains
 * and GetInstance look entries up by name.
 */
using System;
using TestDrawFactory;
using Xunit;

public class FactoryTests
{
	[Fact]
	public void AddRefusesNullTakenNameAndNonShapesAndLeavesTheTableAsItWas()
	{
		var factory = new TypeBasedDrawableFactory();
		Assert.True(factory.Add(typeof(Square)));

		Assert.False(factory.Add(null));
		Assert.False(factory.Add(typeof(Square)));
		// Taken.Square has the same Name as the Square already added, so refusing it shows the
		// factory rejects duplicates by name, not by Type.
		Assert.False(factory.Add(typeof(Taken.Square)));
		Assert.False(factory.Add(typeof(string)));

		// A count of 1 shows that none of the four refused calls added an entry.
		Assert.Equal(1, factory.Count());
		Assert.True(factory.Contains("Square"));
		Assert.False(factory.Contains("String"));
		Assert.False(factory.Contains(null));
	}

	[Fact]
	public void GetInstanceBuildsANewShapeOfTheRegisteredTypeOnEachCall()
	{
		var factory = new TypeBasedDrawableFactory();
		factory.Add(typeof(Circle));

		var first = factory.GetInstance("Circle");
		var second = factory.GetInstance("Circle");
		Assert.IsType<Circle>(first);
		Assert.IsType<Circle>(second);
		// NotSame shows each call builds a new object rather than returning a cached one.
		Assert.NotSame(first, second);

		Assert.Null(factory.GetInstance(null));
		Assert.Null(factory.GetInstance("Square"));
	}
}

namespace Taken
{
	// Another shape type whose Name is already in use.
	class Square : JALInterfaces.AbstractDrawableShape
	{
		public override void DrawYourself(System.Drawing.Graphics g) { }
	}
}
