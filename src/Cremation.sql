-- Cremation.mdb: the program's database, as SQLite (see notes/SCHEMA.md)
create table inputs (
  i_num integer primary key autoincrement,
  i_date datetime,
  i_class integer,
  class_num integer,
  fire_inout integer,
  fire_choice integer,
  fire_place text,
  fire_date datetime,
  fire_time text,
  fire_price integer,
  fire_issue integer,
  exemption text,
  issue integer,
  sub_type integer default 0
);

create table deceased (
  d_num integer primary key autoincrement,
  i_num integer,
  i_date datetime,
  d_name text,
  d_name2 text,
  d_number text,
  d_address1 text,
  d_address2 text,
  d_years text,
  d_place text,
  d_date datetime,
  d_time text,
  d_cause text,
  d_kind text,
  d_class integer,
  d_memo text,
  d_type text,
  open_place text
);

create table users (
  u_num integer primary key autoincrement,
  i_num integer,
  d_num integer,
  u_name text,
  u_name2 text,
  u_number text,
  u_address1 text,
  u_address2 text,
  u_relation text,
  u_phone text,
  u_mobile text,
  u_count integer,
  u_date datetime,
  u_type integer,
  u_issue integer
);

create table park (
  p_num integer primary key autoincrement,
  p_issue integer,
  i_num integer,
  d_num integer,
  p_date datetime,
  p_number text,
  p_price integer,
  set_date datetime,
  period datetime,
  period2 datetime,
  p_reason text,
  p_type integer,
  p_count integer
);

create table grave (
  g_num integer primary key autoincrement,
  g_issue integer,
  i_num integer,
  d_num integer,
  g_date datetime,
  g_type integer,
  input_date datetime
);

create table outputs (
  o_num integer primary key autoincrement,
  o_issue integer,
  i_num integer,
  d_num integer,
  o_date datetime,
  o_type integer,
  input_date datetime
);

create table energy (
  num integer primary key autoincrement,
  e_date datetime,
  e_fire integer,
  e_boiler integer,
  e_corn_worm integer,
  e_generator integer,
  e_electric real,
  e_water integer,
  res_number integer,
  observe_number integer,
  using_number integer,
  super_price integer,
  res_price integer,
  weather text,
  detail text,
  machine_price integer,
  interest_price integer,
  etc_price integer,
  market_memo text,
  payment_date datetime,
  payment_bank text,
  bone_price integer,
  bag_price integer,
  name_price integer,
  store_etc text
);

create table store_item (
  num integer primary key autoincrement,
  i_gname text,
  name text,
  in_price integer,
  out_price integer
);

create table store_inout (
  si_num integer,
  si_gname text,
  in_price integer,
  out_price integer,
  brefore_unit integer,
  in_unit integer,
  out_unit1 integer,
  out_unit2 integer,
  out_unit3 integer,
  out_unit integer,
  start_ticket integer,
  end_ticket integer,
  return_ticket integer,
  input_date datetime,
  total_price integer
);

create table admin (
  num integer primary key autoincrement,
  aaa text,
  a_state text,
  a_place text,
  a_repre text,
  a_position text,
  a_address1 text,
  a_address2 text,
  a_phone text,
  a_fax text,
  park_name text,
  grave_name text
);

create table first_set (
  fs_issue integer,
  fs_date datetime,
  fs_price1 text,
  fs_price2 text,
  fs_energy1 text,
  fs_energy2 text,
  fs_aver1 text,
  fs_aver2 text,
  fs_aver3 text,
  fs_exemption1 text,
  fs_exemption2 text,
  fs_exemption3 text,
  fs_total1 text,
  fs_total2 text,
  fs_total3 text,
  fs_fire1 text,
  fs_fire2 text,
  fs_fire3 text
);

create table post (
  Zip1 text,
  Zip2 text,
  Sido text,
  Gugun text,
  Dong text,
  Bunji text
);

insert into admin (aaa, a_state, a_place, a_repre, a_position, a_address1, a_address2, a_phone, a_fax, park_name, grave_name)
  values ('1', '', '', '', '', '', '', '', '', '', '');
