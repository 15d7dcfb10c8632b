/*
 * Game data formats and objects: saving and loading, creating properties from formats, comparing
 * and cloning property values.
 */
using System;
using System.Collections.Generic;
using EvriNor.GameData;
using Xunit;

namespace EvriNor.Tests
{
    public class GameDataTests
    {
        /// <summary>
        /// One Guid is shared by the collection format and the gem format, so that the collection's
        /// CollectionItem points at the gem. It is fixed for the whole test run.
        /// </summary>
        static readonly Guid ItemFormat = Guid.NewGuid();

        /// <summary>
        /// One format of each kind, in a fixed order. The tests use the indexes directly: 2 is the
        /// uint, 4 the string, 6 the colour and 8 the collection.
        /// </summary>
        static List<FormatProperty> EveryFormat()
        {
            return new List<FormatProperty>
            {
                new FormatPropertyBool { ID = Guid.NewGuid(), PropertyName = "IsHidden", DefaultValue = true },
                new FormatPropertyInt { ID = Guid.NewGuid(), PropertyName = "Level", DefaultValue = -3 },
                new FormatPropertyUint { ID = Guid.NewGuid(), PropertyName = "Price", DefaultValue = 40u },
                new FormatPropertyFloat { ID = Guid.NewGuid(), PropertyName = "Weight", DefaultValue = 2.5f },
                new FormatPropertyString { ID = Guid.NewGuid(), PropertyName = "Title", DefaultValue = "Sword", LineCount = 3 },
                new FormatPropertyEnum { ID = Guid.NewGuid(), PropertyName = "Rarity", SourceEnum = Guid.NewGuid(), DefaultValue = Guid.NewGuid() },
                new FormatPropertyColor { ID = Guid.NewGuid(), PropertyName = "Tint", DefaultValue = new TORMERENColor(1f, 0.5f, 0f, 1f) },
                new FormatPropertyReference { ID = Guid.NewGuid(), PropertyName = "Owner", DataType = Guid.NewGuid(), DefaultValue = Guid.NewGuid() },
                new FormatPropertyCollection { ID = Guid.NewGuid(), PropertyName = "Gems", CollectionItem = ItemFormat },
            };
        }

        /// <summary>
        /// Creates each format's property as the tools do: the matching kind, set to the format's
        /// default and pointing back at the format.
        /// </summary>
        static Component ComponentOf(List<FormatProperty> formats)
        {
            // The component's own FormatReference is a new Guid, and GetComponent later finds the
            // component by it.
            Component component = new Component { FormatReference = Guid.NewGuid() };
            foreach (FormatProperty format in formats)
            {
                Property property = format.CreateProperty();
                // The format's default is passed through SetObjectValue, so each property kind
                // must accept the value its own format hands out.
                property.SetObjectValue(format.GetDefaultValue());
                property.FormatReference = format.ID;
                component.Properties.Add(property);
            }
            return component;
        }

        [Fact]
        public void FormatsSaveAndLoad()
        {
            FormatComponent component = new FormatComponent { ComponentName = "Weapon", DisplayName = "Weapon", ID = Guid.NewGuid() };
            component.Properties.AddRange(EveryFormat());
            FormatDataType dataType = new FormatDataType { PropertyName = "Item", DisplayName = "Item", ID = Guid.NewGuid() };
            dataType.RequiredComponents.Add(component.ID);
            FormatEnum rarity = new FormatEnum { PropertyName = "Rarity", DisplayName = "Rarity", ID = Guid.NewGuid() };
            rarity.EnumValues.Add(new FormatEnum.FormatEnumValue { PropertyName = "Rare", DisplayName = "Rare", ID = Guid.NewGuid() });
            FormatCollectionItem gem = new FormatCollectionItem { PropertyName = "Gem", DisplayName = "Gem", ItemDisplayProperty = "Title", ID = ItemFormat };
            gem.Properties.Add(new FormatPropertyString { PropertyName = "Title" });

            using (TempFile file = new TempFile())
            {
                FormatComponent.Save(component, file.Path);
                FormatComponent loadedComponent = FormatComponent.Load(file.Path);
                // Comparing the runtime types shows that the list of formats keeps each subclass
                // through XML.
                Assert.Equal(component.Properties.ConvertAll(s => s.GetType()), loadedComponent.Properties.ConvertAll(s => s.GetType()));
                for (int i = 0; i < component.Properties.Count; i++)
                {
                    Assert.Equal(component.Properties[i].ID, loadedComponent.Properties[i].ID);
                    Assert.Equal(component.Properties[i].PropertyType, loadedComponent.Properties[i].PropertyType);
                    // The collection format is left out of the default comparison; its
                    // CollectionItem is checked on its own below.
                    Assert.True(component.Properties[i] is FormatPropertyCollection ||
                        component.Properties[i].AreObjectValuesEqual(component.Properties[i].GetDefaultValue(), loadedComponent.Properties[i].GetDefaultValue()));
                }
                Assert.Equal(ItemFormat, ((FormatPropertyCollection)loadedComponent.Properties[8]).CollectionItem);

                // The same temp file is written again for each format type, so each Load reads
                // only what the Save just before it wrote.
                FormatDataType.Save(dataType, file.Path);
                Assert.Equal(new[] { component.ID }, FormatDataType.Load(file.Path).RequiredComponents);
                FormatEnum.Save(rarity, file.Path);
                Assert.Equal(rarity.EnumValues[0].ID, FormatEnum.Load(file.Path).EnumValues[0].ID);
                FormatCollectionItem.Save(gem, file.Path);
                FormatCollectionItem loadedGem = FormatCollectionItem.Load(file.Path);
                Assert.Equal("Title", loadedGem.ItemDisplayProperty);
                Assert.IsType<FormatPropertyString>(Assert.Single(loadedGem.Properties));
            }
        }

        [Fact]
        public void EachFormatCreatesItsOwnKindHoldingItsDefault()
        {
            List<FormatProperty> formats = EveryFormat();
            Component component = ComponentOf(formats);

            Assert.Equal(new[] { typeof(PropertyBool), typeof(PropertyInt), typeof(PropertyUint), typeof(PropertyFloat),
                typeof(PropertyString), typeof(PropertyEnum), typeof(PropertyColor), typeof(PropertyReference), typeof(PropertyCollection) },
                component.Properties.ConvertAll(s => s.GetType()));
            for (int i = 0; i < formats.Count; i++)
            {
                // The format's name is the failure message, so a failing case shows which kind
                // went wrong.
                Assert.True(component.Properties[i].IsEqualTo(formats[i].GetDefaultValue()), formats[i].PropertyName);
                // GetProperty by format ID must return the very instance that was added, not a
                // copy.
                Assert.Same(component.Properties[i], component.GetProperty(formats[i].ID));
                Assert.Equal(formats[i].PropertyType, component.Properties[i].PropertyType);
            }
        }

        [Fact]
        public void GameDataWithEveryPropertyKindSavesLoadsAndClones()
        {
            Component component = ComponentOf(EveryFormat());
            // The gem holds a string and a colour, so the collection nests two more property kinds
            // one level down.
            PropertyCollectionItem gem = new PropertyCollectionItem { FormatReference = ItemFormat };
            gem.Value.Add(new PropertyString { Value = "Ruby" });
            gem.Value.Add(new PropertyColor { Value = new TORMERENColor(1f, 0f, 0f, 1f) });
            ((PropertyCollection)component.Properties[8]).Value.Add(gem);
            // The type is written as GameData.GameData because its namespace has the same name as
            // the type.
            GameData.GameData data = new GameData.GameData { DisplayName = "Sword", ID = Guid.NewGuid() };
            data.Components.Add(component);

            using (TempFile file = new TempFile())
            {
                GameData.GameData.Save(data, file.Path);
                GameData.GameData loaded = GameData.GameData.Load(file.Path);
                Component loadedComponent = loaded.GetComponent(component.FormatReference);
                for (int i = 0; i < component.Properties.Count; i++)
                {
                    // The collection is compared through PropertyCollectionItem.IsEqualTo, which
                    // checks each gem's properties in order.
                    Assert.True(component.Properties[i].IsEqualTo(loadedComponent.Properties[i]), component.Properties[i].GetType().Name);
                }
            }

            List<Property> clones = component.Properties.ConvertAll(s => s.Clone() as Property);
            // The value is given as 7u because PropertyUint ignores anything but a boxed uint, so
            // a plain 7 would leave the clone unchanged.
            clones[2].SetObjectValue(7u);
            clones[4].SetObjectValue("Axe");
            clones[6].SetObjectValue(new TORMERENColor(0f, 0f, 0f, 0f));
            PropertyCollection gems = (PropertyCollection)clones[8];
            ((PropertyString)gems.Value[0].Value[0]).Value = "Opal";
            gems.Value.Add(new PropertyCollectionItem());

            Assert.Equal(40u, ((PropertyUint)component.Properties[2]).Value);
            Assert.Equal("Sword", ((PropertyString)component.Properties[4]).Value);
            Assert.True(component.Properties[6].IsEqualTo(new TORMERENColor(1f, 0.5f, 0f, 1f)));
            // The source collection still shows a count of one after the clone gained a second
            // item.
            Assert.Equal("Count [1]", component.Properties[8].ToString());
            Assert.Equal("Ruby", ((PropertyString)gem.Value[0]).Value);
            // The clone now differs in its item count and in its nested string, so the two
            // collections no longer compare equal.
            Assert.False(component.Properties[8].IsEqualTo(gems));
        }

        [Fact]
        public void CollectionItemsCompareInOrder()
        {
            PropertyCollectionItem item = new PropertyCollectionItem();
            item.Value.Add(new PropertyInt { Value = 1 });
            item.Value.Add(new PropertyBool { Value = true });
            PropertyCollectionItem same = item.Clone() as PropertyCollectionItem;
            PropertyCollectionItem reversed = new PropertyCollectionItem();
            // reversed holds the same property objects as same, in swapped order, so only the
            // order differs.
            reversed.Value.Add(same.Value[1]);
            reversed.Value.Add(same.Value[0]);

            Assert.True(item.IsEqualTo(same));
            Assert.False(item.IsEqualTo(reversed));
            // An empty item fails at once because the counts differ, 2 against 0.
            Assert.False(item.IsEqualTo(new PropertyCollectionItem()));
            Assert.False(item.IsEqualTo(new PropertyInt()));
            Assert.Equal(PropertyType.CollectionItem, item.PropertyType);
        }

        [Fact]
        public void WrongTypesLeaveValuesAndNeverCompareEqual()
        {
            Component component = ComponentOf(EveryFormat());
            // Each value is paired by index with the property of that kind and is a type that
            // property does not hold. For example, -1 is a boxed int, which the uint property
            // cannot unbox, and 3 cannot be cast to a string.
            object[] wrong = { 1, 5L, -1, 2.5, 3, "x", null, "y", new List<Property>() };
            for (int i = 0; i < wrong.Length; i++)
            {
                Property property = component.Properties[i];
                object before = property.GetObjectValue();
                property.SetObjectValue(wrong[i]);
                // SetObjectValue must have left the old value in place.
                Assert.Equal(before, property.GetObjectValue());
                Assert.False(property.IsEqualTo(wrong[i]), property.GetType().Name);
                // Each property is compared with the next kind, and the last one wraps to the
                // first, so properties of different kinds must never compare equal.
                Assert.False(property.IsEqualTo(component.Properties[(i + 1) % wrong.Length]));
            }
        }
    }
}
