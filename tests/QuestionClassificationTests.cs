/*
 * Exercises QuestionClassification as a tree of classes within a random group number. Base classes
 * are added with AddLGClass under SuperBaseID, and child classes with AddClass under a chosen
 * parent. The tests check which classes each user sees, by owner, private flag and admin flag, and
 * that renaming, moving, deleting and opening a group change what is listed. Two user GUIDs are
 * used: owner creates everything, and other is used to test visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Question;
using Xunit;

namespace Enterprise.Tests
{
    public class QuestionClassificationTests
    {
        private readonly QuestionClassification qc = new QuestionClassification(Database.ConString);
        private readonly Guid owner = Guid.NewGuid(), other = Guid.NewGuid();
        /// <summary>
        /// A random group keeps base-class listings free of classes from other runs, since
        /// GetBaseClass is filtered by group.
        /// </summary>
        private readonly int group = new Random().Next(1000, 1000000);

        private ClassificationInfoStruct Add(string name, Guid parent, bool isPrivate)
        {
            var cis = new ClassificationInfoStruct { name = name, parentID = parent, qGroup = QuestionGroupType.QGT_C, qcGroup = group, isPrivate = isPrivate, nodeowner = owner, type = 1 };
            qc.AddClass(ref cis);
            return cis;
        }

        private ClassificationInfoStruct AddBase(string name, bool isPrivate)
        {
            var cis = new ClassificationInfoStruct { name = name, qGroup = QuestionGroupType.QGT_C, qcGroup = group, isPrivate = isPrivate, nodeowner = owner, type = 1 };
            qc.AddLGClass(ref cis);
            return cis;
        }

        /// <summary>
        /// The admin flag lets a caller see private classes of others, as the third assertion of
        /// the tree test shows.
        /// </summary>
        private string[] BaseNames(Guid user, bool isAdmin)
        {
            var cisl = new List<ClassificationInfoStruct>();
            qc.GetBaseClass(group, user, isAdmin, 1, ref cisl);
            return cisl.Select(c => c.name).ToArray();
        }

        /// <summary>
        /// Names are sorted here because the test does not depend on the order GetClass returns.
        /// </summary>
        private string[] Children(Guid parent, Guid user, bool isAdmin = false)
        {
            var cisl = new List<ClassificationInfoStruct>();
            qc.GetClass(ref cisl, user, isAdmin, parent);
            return cisl.Select(c => c.name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void TheTreeIsKeptAsACallerUsesIt()
        {
            ClassificationInfoStruct loops = AddBase("Loops", false);
            ClassificationInfoStruct mine = AddBase("Mine", true);
            Assert.NotEqual(Guid.Empty, loops.classID);
            Assert.NotEqual(default(DateTime), loops.cTime);
            // AddLGClass fills in the new ID, the creation time and the parent; base classes hang
            // under SuperBaseID.
            Assert.Equal(qc.SuperBaseID, loops.parentID);
            ClassificationInfoStruct forLoops = Add("For", loops.classID, false);
            ClassificationInfoStruct whileLoops = Add("While", loops.classID, true);

            Assert.Equal(new[] { "Loops", "Mine" }, BaseNames(owner, false));
            Assert.Equal(new[] { "Loops" }, BaseNames(other, false));
            Assert.Equal(new[] { "Loops", "Mine" }, BaseNames(other, true));
            var byType = new List<ClassificationInfoStruct>();
            // This overload filters by question group type rather than group number, so other
            // tests' classes may also appear; only Contains and DoesNotContain are checked.
            qc.GetBaseClass(QuestionGroupType.QGT_C, other, false, 1, ref byType);
            Assert.Contains(byType, c => c.classID == loops.classID);
            Assert.DoesNotContain(byType, c => c.classID == mine.classID);
            Assert.Equal(new[] { "For", "While" }, Children(loops.classID, owner));
            Assert.Equal(new[] { "For" }, Children(loops.classID, other));

            // After the rename with false, other can see the class, which had been hidden from
            // them as a private class.
            qc.UpdateClassName(whileLoops.classID, "Do While", false);
            string name = null;
            qc.GetClassName(whileLoops.classID, ref name);
            Assert.Equal("Do While", name);
            Assert.Equal(new[] { "Do While", "For" }, Children(loops.classID, other));

            qc.UpdateClassParent(forLoops.classID, mine.classID);
            Assert.Equal(mine.classID, qc.GetParentID(forLoops.classID));
            Assert.Equal(new[] { "For" }, Children(mine.classID, owner));

            // Deleting Mine also takes its moved child For: GetClassName leaves its ref argument
            // unchanged when no class is found.
            qc.DeleteClass(mine.classID);
            Assert.Equal(new[] { "Loops" }, BaseNames(owner, true));
            string gone = "none";
            qc.GetClassName(forLoops.classID, ref gone);
            Assert.Equal("none", gone);
        }

        [Fact]
        public void OpeningAGroupMakesItsPrivateClassesVisibleToAll()
        {
            AddBase("Private", true);
            Assert.Empty(BaseNames(other, false));
            // OpenClass works on the whole group, so every private class in it becomes visible to
            // other users.
            qc.OpenClass(group);
            Assert.Equal(new[] { "Private" }, BaseNames(other, false));
        }
    }
}
