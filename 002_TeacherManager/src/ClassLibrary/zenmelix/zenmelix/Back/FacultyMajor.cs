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
        }

        // faculty get all
        public void FacultyGetAll(ref List<Faculty> fyl)
        {
            fyl = DbHelper.GetAll<Faculty>();
        }

        // faculty get
        public void FacultyGet(ref Faculty fy)
        {
            Faculty ftt = DbHelper.Where<Faculty>(x => x.ID == fy.ID).FirstOrDefault();

            if (ftt == null) return;
            fy = ftt.Clone();
        }

        // faculty add
        public void AddFaculty(ref Faculty fy)
        {
            Faculty fy_ = DbHelper.Where<Faculty>(x => x.FacultyName == fy.FacultyName).FirstOrDefault();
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
            Faculty fy_ = DbHelper.Where<Faculty>(x => x.ID == fy.ID).FirstOrDefault();
            if (fy_ == null) return;

            fy_ = fy.CloneTo(fy_);
            fy_ = DbHelper.Update(fy_);
        }

        // get faculty major
        public void FacultyMajorGet(ref List<Major> myl, Guid facultyID)
        {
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
            Major mr_ = DbHelper.Where<Major>(x => x.ID == my.ID).FirstOrDefault();
            
            if (mr_ == null) return;
            my = mr_.Clone();
        }

        // major add
        public void AddMajor(ref Major mr)
        {
            Major mj_ = DbHelper.Where<Major>(x => x.FacultyID == mr.FacultyID && x.MajorName == mr.MajorName).FirstOrDefault();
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
            Major mr_ = DbHelper.Where<Major>(x => x.ID == mr.ID).FirstOrDefault();

            if (mr_ == null) return;
            mr_ = mr.CloneTo(mr_);
            mr_ = DbHelper.Update(mr_);
        }
    }
}
