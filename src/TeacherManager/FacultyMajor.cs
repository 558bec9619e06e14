/*
 * Reads, adds and updates faculty records and the major records that belong to a faculty, all
 * through the shared DbHelper. Each lookup method fills its ref argument with a clone of the
 * stored record. Each add method first searches for a duplicate and, if one exists, hands that
 * stored record back instead of inserting. The constructor must run before any other call, because
 * it sets DbHelper's connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataAccessLayer;

namespace TeacherManager
{
    public class FacultyMajor
    {
        private string infoDBConString;

        // init
        public FacultyMajor(string infoDBConString)
        {
            this.infoDBConString = infoDBConString;
            // DbHelper.ConString is static, so the FacultyMajor or UserLoginManager built last
            // decides the database that all of them use.
            DbHelper.ConString = infoDBConString;
        }

        // faculty get all
        public void FacultyGetAll(ref List<Faculty> fyl)
        {
            fyl = DbHelper.GetAll<Faculty>();
        }

        // faculty get
        public void FacultyGet(ref Faculty fy)
        {
            // The ID is copied to a local because a lambda cannot capture a ref parameter.
            Guid id = fy.ID;
            Faculty ftt = DbHelper.Where<Faculty>(x => x.ID == id).FirstOrDefault();

            // When no record matches, fy keeps the caller's object unchanged.
            if (ftt == null) return;
            fy = ftt.Clone();
        }

        // faculty add
        public void AddFaculty(ref Faculty fy)
        {
            string name = fy.FacultyName;
            // Faculties are unique by name. On a duplicate the caller gets the stored faculty,
            // with its own ID, and nothing is inserted.
            Faculty fy_ = DbHelper.Where<Faculty>(x => x.FacultyName == name).FirstOrDefault();
            if (fy_ != null)
            {
                fy = fy_.Clone();
                return;            
            }
            DbHelper.Insert(fy);
        }

        // faculty update
        public void UpdateFaculty(ref Faculty fy)
        {
            Guid id = fy.ID;
            Faculty fy_ = DbHelper.Where<Faculty>(x => x.ID == id).FirstOrDefault();
            if (fy_ == null) return;

            // CloneTo copies the caller's values onto the stored record, which is then written
            // back. An unknown ID saves nothing.
            fy_ = fy.CloneTo(fy_);
            fy_ = DbHelper.Update(fy_);
        }

        // get faculty major
        public void FacultyMajorGet(ref List<Major> myl, Guid facultyID)
        {
            // Returns every major whose FacultyID matches, or an empty list when the faculty has
            // none.
            var my = DbHelper.Where<Major>(x => x.FacultyID == facultyID);
            myl = my.ToList();
        }

        // major get all
        public void MajorGetAll(ref List<Major> ml)
        {
            ml = DbHelper.GetAll<Major>();
        }

        // major get
        public void MajorGet(ref Major my)
        {
            Guid id = my.ID;
            Major mr_ = DbHelper.Where<Major>(x => x.ID == id).FirstOrDefault();
            
            if (mr_ == null) return;
            my = mr_.Clone();
        }

        // major add
        public void AddMajor(ref Major mr)
        {
            // The local copy m is needed because the lambda below cannot capture the ref parameter
            // mr.
            Major m = mr;
            // Majors are unique per faculty and name pair, so the same major name may exist under
            // two different faculties.
            Major mj_ = DbHelper.Where<Major>(x => x.FacultyID == m.FacultyID && x.MajorName == m.MajorName).FirstOrDefault();
            if (mj_ != null)
            {
                mr = mj_.Clone();
                return;
            }
            DbHelper.Insert(mr);
        }

        // major update
        public void UpdateMajor(ref Major mr)
        {
            Guid id = mr.ID;
            Major mr_ = DbHelper.Where<Major>(x => x.ID == id).FirstOrDefault();

            if (mr_ == null) return;
            mr_ = mr.CloneTo(mr_);
            mr_ = DbHelper.Update(mr_);
        }
    }
}
